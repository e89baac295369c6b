/// <summary>
/// The random box table, read once from XML.
/// </summary>
public static class RandomBoxData
{
	private static RandomBoxBasicList _randomBoxBasicList;

	/// <summary>
	/// The box of that index, or null (a code of 0 names no box).
	/// </summary>
	public static RandomBoxBasic GetRandomBoxBasic(int _index)
	{
		if (_randomBoxBasicList == null)
		{
			_randomBoxBasicList = XmlManager.LoadXML("RandomBoxBasicList", typeof(RandomBoxBasicList)) as RandomBoxBasicList;
		}
		return _randomBoxBasicList._itemList.Find(x => x._index == _index);
	}
}
