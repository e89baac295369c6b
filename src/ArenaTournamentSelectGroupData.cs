/*
 * Carries a group index and a match round type, plus a sync-check flag.
 */
using UnityEngine;

public struct ArenaTournamentSelectGroupData
{
    public bool _isSyncCheck;
    public int _groupIndex;
    public ArenaTournamentMatchRoundType _matchRoundType;

    /// <summary>
    /// The parameters share the field names, so this. targets the fields; the flag defaults to
    /// true.
    /// </summary>
    public ArenaTournamentSelectGroupData(int _groupIndex, ArenaTournamentMatchRoundType _matchRoundType, bool _isSyncCheck = true)
    {
        this._isSyncCheck = _isSyncCheck;
        this._groupIndex = _groupIndex;
        this._matchRoundType = _matchRoundType;
    }
}
