/// <summary>
/// A buff on a character in battle: the buff, the character it is on, its turns left and its
/// magic value left.
/// </summary>
public class BuffParent
{
	private BuffBasic _buffBasic;
	private BattleCharData _buffOwner;
	private int _remainTurnCount;
	private int _remainMagicValue;

	public BuffParent(BuffBasic _buffBasic, BattleCharData _buffOwner)
	{
		this._buffBasic = _buffBasic;
		this._buffOwner = _buffOwner;
		_remainTurnCount = _buffBasic._turnCount;
		_remainMagicValue = _buffBasic._magicValue;
	}

	public BuffBasic GetBuffBasic()
	{
		return _buffBasic;
	}

	public BattleCharData GetBuffOwner()
	{
		return _buffOwner;
	}

	public int GetRemainTurnCount()
	{
		return _remainTurnCount;
	}

	public int GetRemainMagicValue()
	{
		return _remainMagicValue;
	}
}
