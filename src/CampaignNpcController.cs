using UnityEngine;

//================================================================================
// CampaignMode Npc Controller.
//================================================================================
public class CampaignNpcController : MonoBehaviour
{
	public GameObject _curNpcObject;		// Object that manages Sprite of current Npc
	public GameObject _objcetStaroy;		// Npc conversation
	
	//--------------------------------------------------------------------------------
	// Show Npc Character
	//--------------------------------------------------------------------------------
	void ShowNpc(StoryDataBasic _storyBasic)
	{
		// set Npc Sprite
		_curNpcObject.SendMessage("ChangeSpriteByPath", _storyBasic._ararmIconFile);
		// The balloon reads the description and NPC name from this entry itself.
		_objcetStaroy.SendMessage("SetSpeechBalloonByNoti", _storyBasic);
	}
}
