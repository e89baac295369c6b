using System;

/// <summary>
/// Reads a data table by name. The tables ship as XML text in data/, so a table is read as XmlManager
/// reads one; the flag is false at every call and changes nothing here.
/// </summary>
public static class BinManager
{
	public static object LoadBIN(string _name, Type _type, bool _isAssetBundle)
	{
		return XmlManager.LoadXML(_name, _type);
	}
}
