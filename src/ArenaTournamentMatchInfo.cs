/*
 * Carries one match to a match info item: two players plus round type, group index and an
 * empty-state index, with the last two defaulting to -1 when omitted.
 */
using UnityEngine;

public struct ArenaTournamentMatchInfo
{
	public ArenaTournamentMatchInfo(ArenaTournamentPlayerInfo _player1, ArenaTournamentPlayerInfo _player2, int _roundType = 0, int _groupIndex = -1, int _emptyStateIndex = -1)
	{
		this._player1 = _player1;
		this._player2 = _player2;
		this._roundType = _roundType;
		this._groupIndex = _groupIndex;
		this._emptyStateIndex = _emptyStateIndex;
	}

	public int _roundType;
	public int _groupIndex;
	public int _emptyStateIndex;

	public ArenaTournamentPlayerInfo _player1;
	public ArenaTournamentPlayerInfo _player2;
}
