// Stand-in for the JSONObject library: a JSON tree with its fields in order, parsed from text and
// written back with System.Text.Json.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

public class JSONObject
{
    public enum Type
    {
        NULL,
        STRING,
        NUMBER,
        OBJECT,
        ARRAY,
        BOOL,
    }

    public Type type = Type.OBJECT;
    public List<JSONObject> list = new List<JSONObject>();
    public List<string> keys = new List<string>();
    public string str;
    public double n;
    public bool b;

    public JSONObject()
    {
    }

    /// <summary>Parses JSON text; text that is not JSON gives a NULL object.</summary>
    public JSONObject(string _text)
    {
        try
        {
            using (JsonDocument _document = JsonDocument.Parse(_text))
                Read(_document.RootElement);
        }
        catch (JsonException)
        {
            type = Type.NULL;
        }
    }

    JSONObject(JsonElement _element)
    {
        Read(_element);
    }

    void Read(JsonElement _element)
    {
        switch (_element.ValueKind)
        {
            case JsonValueKind.Object:
                type = Type.OBJECT;
                foreach (JsonProperty _property in _element.EnumerateObject())
                {
                    keys.Add(_property.Name);
                    list.Add(new JSONObject(_property.Value));
                }
                break;
            case JsonValueKind.Array:
                type = Type.ARRAY;
                foreach (JsonElement _item in _element.EnumerateArray())
                    list.Add(new JSONObject(_item));
                break;
            case JsonValueKind.String:
                type = Type.STRING;
                str = _element.GetString();
                break;
            case JsonValueKind.Number:
                type = Type.NUMBER;
                n = _element.GetDouble();
                break;
            case JsonValueKind.True:
            case JsonValueKind.False:
                type = Type.BOOL;
                b = _element.GetBoolean();
                break;
            default:
                type = Type.NULL;
                break;
        }
    }

    public static JSONObject CreateStringObject(string _value)
    {
        JSONObject _object = new JSONObject();
        _object.type = Type.STRING;
        _object.str = _value;
        return _object;
    }

    public int Count
    {
        get { return list.Count; }
    }

    public JSONObject this[int _index]
    {
        get { return list[_index]; }
    }

    public void AddField(string _name, string _value)
    {
        AddField(_name, CreateStringObject(_value));
    }

    public void AddField(string _name, JSONObject _value)
    {
        type = Type.OBJECT;
        keys.Add(_name);
        list.Add(_value);
    }

    public bool HasField(string _name)
    {
        return keys.Contains(_name);
    }

    public JSONObject GetField(string _name)
    {
        int _index = keys.IndexOf(_name);
        return _index < 0 ? null : list[_index];
    }

    public override string ToString()
    {
        using (MemoryStream _stream = new MemoryStream())
        {
            using (Utf8JsonWriter _writer = new Utf8JsonWriter(_stream))
                Write(_writer);
            return Encoding.UTF8.GetString(_stream.ToArray());
        }
    }

    void Write(Utf8JsonWriter _writer)
    {
        switch (type)
        {
            case Type.OBJECT:
                _writer.WriteStartObject();
                for (int i = 0; i < list.Count; ++i)
                {
                    _writer.WritePropertyName(keys[i]);
                    list[i].Write(_writer);
                }
                _writer.WriteEndObject();
                break;
            case Type.ARRAY:
                _writer.WriteStartArray();
                foreach (JSONObject _item in list)
                    _item.Write(_writer);
                _writer.WriteEndArray();
                break;
            case Type.STRING:
                _writer.WriteStringValue(str);
                break;
            case Type.NUMBER:
                _writer.WriteNumberValue(n);
                break;
            case Type.BOOL:
                _writer.WriteBooleanValue(b);
                break;
            default:
                _writer.WriteNullValue();
                break;
        }
    }
}
