/// <summary>
/// New-character title entry; a title code of 0 hides the badge.
/// </summary>
public class NewCharDictionaryBasic
{
	public int _titleCode;		// 무슨 칭호인지 알 수 있는 번호
	public string _titleImagePath;
	public int _titleTextCode;
	
	public NewCharDictionaryBasic()
	{
	}
}
