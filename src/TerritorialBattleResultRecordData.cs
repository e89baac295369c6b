/// <summary>
/// Stores one territorial battle's result as two ints: the winner, kept as a ResultType cast to
/// int, and a territory object index, with zero in both meaning no record.
/// </summary>
public class TerritorialBattleResultRecordData
{
	public int _battleWinner;
	public int _battleObjectIndex;

	public TerritorialBattleResultRecordData()
	{
		Reset();
	}

	public void SetBattleWinner(ResultType _winnerType)
	{
		_battleWinner = (int)_winnerType;
	}

	public ResultType GetBattleWinner()
	{
		return (ResultType)_battleWinner;
	}

	public void SetBattleTerritoryObjectIndex(int _index)
	{
		_battleObjectIndex = _index;
	}

	public int GetBattleTerritoryObjectIndex()
	{
		return _battleObjectIndex;
	}

	public void Reset()
	{
		_battleWinner = 0;
		_battleObjectIndex = 0;
	}

	public bool IsBattleRecord()
	{
		// A winner of 0 marks an empty record, so a new or reset instance returns false, and so
		// does one given a ResultType whose value is 0.
		return _battleWinner != 0;
	}
}
