/*
 * Writes the local player's rating, participant rank and own group number from the shared
 * tournament info into three labels, each by replacing @ in a local text, and re-sorts the layout
 * after the rank.
 */
using UnityEngine;

public class ArenaTournamentPlayerInfoContain : MonoBehaviour {

    public GameObject _objectInfo;
	public GameObject _objectRank;
	public GameObject _objectRating;
    public GameObject _objectSort;

    void SetData() {
        ArenaTournamentInfo _info = ArenaTournamentManager.ArenaTournamentInfo;

        // 등급
        _objectRating.SendMessage("SetText", 
            LocalTextData.GetLocalText(1888).Replace("@", _info.PlayerRating.ToString()));

        // 참가자 순위
        _objectRank.SendMessage("SetText",
            LocalTextData.GetLocalText(3073).Replace("@", _info.PlayerRank.ToString()));
        _objectSort.SendMessage("Sort");

        // 본인 조
        _objectInfo.SendMessage("SetText",
            LocalTextData.GetLocalText(1886).Replace("@", _info.FirstGroupIndex.ToString()));
    }
}
