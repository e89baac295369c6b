/// <summary>
/// Returns the first skill row with the given code, loading the skill XML table once, on the first
/// call.
/// </summary>
public static class SkillInfoData
{
    private static SkillBasicList _skillBasicList;

    public static SkillBasic GetSkillBasicByCode(int _code)
    {
        if (_skillBasicList == null)
        {
            _skillBasicList = XmlManager.LoadXML("SkillBasicList", typeof(SkillBasicList)) as SkillBasicList;
        }
        return _skillBasicList._itemList.Find(x => x._code == _code);
    }
}
