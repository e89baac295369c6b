/*
 * Each time it is enabled, shows the arena tier-up popup: adds a level-up effect under the tier
 * icon once, then fills the message and icon from the current arena tier, or hides itself if none
 * is returned.
 */
using UnityEngine;

public class ArenaTierUpWindow : MonoBehaviour
{
	public GameObject _objectTierIcon;
	public UILabel    _labelMent;
	private GameObject _objectEff;

	/// <summary>
	/// 데이터 갱신
	/// </summary>
	private void OnEnable()
	{
		// Created only on the first enable and kept for later ones.
		if(_objectEff == null)
		{
			_objectEff = Instantiate( (GameObject)Resources.Load("Prefabs/Effect/levelup_eff", typeof(GameObject)), Vector3.zero, Quaternion.identity);
			Transform tr = _objectEff.transform;
			tr.parent 		= _objectTierIcon.transform;
			tr.localScale	= new Vector3(1.0f, 1.0f, 1.0f);
			tr.localPosition= Vector3.zero;
		}
			
		ArenaBattleTierBasic _tierbasic = ArenaManager.GetCurrentArenaTierBasic();
		if(_tierbasic == null)
		{
			GameUtil.Log("_tierbasic is null Rank : " + ArenaManager.GetArenaRank() + " Rating :" + ArenaManager.GetArenaRating().ToString());
			gameObject.SetActive(false);
			return;
		}
		else
		{
			string text = LocalTextData.GetLocalText(1371);
			// Every "@" in local text 1371 becomes the tier name.
			text = text.Replace("@", _tierbasic._tierName);
			
			_labelMent.text = text;
			                                                    
			// Calls ChangeSpriteByPath by name on the icon object's components.
			_objectTierIcon.SendMessage("ChangeSpriteByPath", _tierbasic._tierIcon);                                 
		}
		
	}

	/// <summary>
	/// 창닫기
	/// </summary>
	public void OnClose()
	{
		gameObject.SetActive(false);
	}
}
