using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public static class XmlManager
{
    /// <summary>
    /// Reads the table's text asset and deserializes it as the given type. Returns null, and logs,
    /// when the asset is missing or does not parse.
    /// </summary>
    public static object LoadXML(string _name, Type _type)
    {
        TextAsset _textAsset = Resources.Load<TextAsset>(_name);
        if (_textAsset == null)
        {
            Debug.LogError("XmlManager.LoadXML " + _name + " not found");
            return null;
        }

        try
        {
            XmlSerializer _serializer = new XmlSerializer(_type);
            using (StringReader _reader = new StringReader(_textAsset.text))
            {
                return _serializer.Deserialize(_reader);
            }
        }
        catch (InvalidOperationException _exception)
        {
            Debug.LogError("XmlManager.LoadXML " + _name + " : " + _exception.Message);
            return null;
        }
    }
}
