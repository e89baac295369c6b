/*
 * Shows the previous tournament's cheer rewards. With no correct answers counted, only the empty
 * message appears; otherwise the info block shows the gold and jewelry rewards and the counts from
 * ArenaTournamentManager.
 */
using UnityEngine;

public class ArenaTournamentPrevCheerRewardInfo : MonoBehaviour {

	public GameObject _objectInfo;
	public GameObject _objectEmptyMessage;
	public GameObject _objectGoldCount;
	public GameObject _objectJewelryCount;
	public GameObject _objectRightInfo;

	void SetInfo() {
        if (ArenaTournamentManager.PrevCheerRightCount == 0) {
            // 등록된 정답자가 없다
            _objectInfo.SetActive(false);
            _objectEmptyMessage.SetActive(true);
        } else {
            // 정답자가 존재한다
            _objectInfo.SetActive(true);
            _objectEmptyMessage.SetActive(false);

            // n0 formats with group separators and no decimals; for example, 12500 becomes 12,500
            // under an English culture.
            _objectGoldCount.SendMessage("SetText", ArenaTournamentData.GetPrevCheerReward(ElementType.ET_GOLD).ToString("n0"));
            _objectJewelryCount.SendMessage("SetText", ArenaTournamentData.GetPrevCheerReward(ElementType.ET_JEWELRY).ToString("n0"));

            _objectRightInfo.SendMessage("SetText",
                LocalTextData.GetLocalText(1899).Replace("@", ArenaTournamentManager.PrevCheerRightCount.ToString()).
                Replace("#", ArenaTournamentManager.PrevCheerRightUserCount.ToString()));
        }
	}
}
