using System.Collections.Generic;

/// <summary>
/// What a battle's end gives: whether the user won, the gold, user and character experience (with
/// the stars' bonus and the split experience of the characters), and the goods received.
/// </summary>
public class ResultData
{
	private bool _isWin;
	private int _gold;
	private uint _exp;
	private int _charExp;
	private int _starBonusCharExp;
	private int _splitCharExp;
	private List<RandomGoodsBasic> _goodsList = new List<RandomGoodsBasic>();

	public ResultData(bool _isWin)
	{
		this._isWin = _isWin;
	}

	public bool IsResultWin()
	{
		return _isWin;
	}

	public void SetCurrency(int _gold, uint _exp, int _charExp, int _starBonusCharExp, int _splitCharExp)
	{
		this._gold = _gold;
		this._exp = _exp;
		this._charExp = _charExp;
		this._starBonusCharExp = _starBonusCharExp;
		this._splitCharExp = _splitCharExp;
	}

	public int GetGold()
	{
		return _gold;
	}

	public uint GetExp()
	{
		return _exp;
	}

	public void AddGoodsBasic(RandomGoodsBasic _goods)
	{
		_goodsList.Add(_goods);
	}

	public List<RandomGoodsBasic> GetGoodsList()
	{
		return _goodsList;
	}
}
