/// <summary>
/// A costume of the costume table: its code, the character that wears it, and its name.
/// </summary>
public class CostumeBasic
{
	public int _costumeCode;
	public int _charCode;
	public string _name = string.Empty;

	public CharDesignBasic GetCharDesignBasic()
	{
		return CharInfoData.GetCharBasicByCode(_charCode).GetCharDesignBasic(_costumeCode);
	}

	public string GetCostumeName()
	{
		return _name;
	}
}
