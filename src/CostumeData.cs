/// <summary>
/// The costume table, read once from XML.
/// </summary>
public static class CostumeData
{
	private static CostumeBasicList _costumeBasicList;

	public static CostumeBasic GetCostumeBasicByCostumeCode(int _costumeCode)
	{
		if (_costumeBasicList == null)
		{
			_costumeBasicList = XmlManager.LoadXML("CostumeBasicList", typeof(CostumeBasicList)) as CostumeBasicList;
		}
		return _costumeBasicList._itemList.Find(x => x._costumeCode == _costumeCode);
	}
}
