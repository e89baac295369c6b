/*
 * Builds the quick-start button's label from the last played campaign season, stage and level, or
 * hides the button when that stage cannot be resolved. The label is local text 1195, then the
 * level name in brackets, then chapter and in-chapter stage, for example "... [<level>]3-2", and
 * it is handed to the number object through SetText.
 */
using UnityEngine;
using System.Text;

//================================================================================
// CampaignMode QuickStartButton.
//================================================================================
public class CampaignQuickStartButton : MonoBehaviour
{
	public GameObject _objectEff;							// Button Effect
	public GameObject _objectNum;							// Button Number

	public GameObject _objectCampaignModeGUI;				// CampaignMode GUI

	//--------------------------------------------------------------------------------
	// Set Auto Quick StartButton info. ( Setting num display and seal value )
	//--------------------------------------------------------------------------------
	void SetAutoQuickInfo()
	{
		int seasonInfo = UserCampaignManager.GetLastSelectModeSeason();

		int stageNum = UserCampaignManager.GetLastPlayStageNumber(seasonInfo);

		int levelNum = UserCampaignManager.GetLastPlayStageLevel(seasonInfo);

		CampaignModeBattleBasic battleBasic = CampaignModeData.Data(seasonInfo).GetCampaignBattleBasicByNumber(stageNum, false);

		// A stage number with no battle data hides the button and returns, so nothing below runs
		// on a null entry.
		if (battleBasic == null)
		{
			GameUtil.Log("CampaignQuickStartButton : [ Error ] Stage " + stageNum);
			gameObject.SetActive(false);
			return;
		}

		// Bounds correction unregistered campaign.
		if (battleBasic._index == CampaignModeData.Data(seasonInfo).GetBattleListCount() ||
			battleBasic._index < stageNum)
		{
			// When the stored stage lies past the found battle's index, or that battle's index
			// equals the battle count, the stage number is clamped to the battle count before the
			// in-chapter stage is looked up; chapterNum still comes from the battle found above.
			stageNum = CampaignModeData.Data(seasonInfo).GetBattleListCount();
		}

		int chapterNum = battleBasic._chapterIndex;
		int stageIndex = CampaignModeData.Data(seasonInfo).GetChapterStageNumberByNumber(stageNum);

		if (chapterNum == -1 || stageIndex == -1)
		{
			GameUtil.Log("CampaignQuickStartButton : [ Error ] NotFindNumber  _chapterNumber : -1 _stageNumber : -1");
			gameObject.SetActive(false);
		}
		else
		{
			// Activate button frame during effect
			_objectEff.SetActive(true);

			StringBuilder sb = new StringBuilder();
			sb.Length = 0;
			sb.Append(LocalTextData.GetLocalText(1195)).Append(" ");

			sb.Append("[");
			// Only level 0 shows text 1191; every other level shows text 1192.
			if (levelNum == (int)StageLevelValue.SLV_LEVEL0)
			{
				sb.Append(LocalTextData.GetLocalText(1191));
			}
			else
			{
				sb.Append(LocalTextData.GetLocalText(1192));
			}

			sb.Append("]").Append(chapterNum).Append("-").Append(stageIndex);

			GameUtil.Log("Find Numbers Chapter and Stage");

			// Stage Display
			_objectNum.SendMessage("SetText", sb.ToString());
		}
	}
}
