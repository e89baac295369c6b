using System.Collections.Generic;

/// <summary>
/// What a battle's end brought, from the server's clear reply: gold, account and character
/// experience, and the goods received.
/// </summary>
public class ResultData
{
    public int _gold;
    public uint _exp;
    public int _charExp;
    public int _starBonusCharExp;
    public int _splitCharExp;
    public List<RandomGoodsBasic> _goodsList = new List<RandomGoodsBasic>();

    public void SetCurrency(int _gold, uint _exp, int _charExp, int _starBonusCharExp, int _splitCharExp)
    {
        this._gold = _gold;
        this._exp = _exp;
        this._charExp = _charExp;
        this._starBonusCharExp = _starBonusCharExp;
        this._splitCharExp = _splitCharExp;
    }

    public void AddGoodsBasic(RandomGoodsBasic _basic)
    {
        _goodsList.Add(_basic);
    }

    /// <summary>
    /// Whether the battle was won by the user.
    /// </summary>
    public bool _isWin;

    public bool IsResultWin()
    {
        return _isWin;
    }

    public int GetStarBonusCharExp()
    {
        return _starBonusCharExp;
    }

    public int GetSplitCharExp()
    {
        return _splitCharExp;
    }
}
