/*
 * Keeps a fixed pool of ten stage buttons in a horizontal strip, created in Awake, and fills them
 * from a chapter's battle list in SetCampaignList. Each button reports clicks back through
 * OnStageSelectGridItem. That method moves the focus effect under the clicked button and passes
 * the battle on to _ownerWindow.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampaignSpinoffItemList : MonoBehaviour 
{
	public UIPanel _uiPanel;

	public GameObject _objectRewardParent;
	public GameObject _ownerWindow;
	public GameObject _objectFocusEffect;

	public Vector3 _itemScale = new Vector3( 0.8f, 0.8f, 1f);
	public Vector3 _startPos;

	public float _distance;
	private int _maxGridItem = 10;

	List<GameObject> _objectList = new List<GameObject>();
	List<CampaignSpinoffBattleBasic> _itemBasicList;
	CampaignSpinoffChapterBasic _chapterBasic;

	void Awake()
	{
		// Centres the strip: with 10 items and a distance of 100, the start x is 50 + 100 × 4 =
		// 450, so the items sit at -450, -350 … 450.
		float _startPosX = _distance * 0.5f + _distance * ((_maxGridItem * 0.5f) - 1 );

		Transform _transform = this.gameObject.transform;

		for( int i = 0; i < _maxGridItem; ++i)
		{
			GameObject _objectStageGridItem = Instantiate( Resources.Load("Prefabs/CampaignGUI/CampaignSpinoffListItem") as GameObject, Vector3.zero, Quaternion.identity);
			Transform _itemPrefabTransfrom = _objectStageGridItem.transform;
			_itemPrefabTransfrom.parent = _transform;			
			_itemPrefabTransfrom.localScale = _itemScale;
			_itemPrefabTransfrom.localPosition = new Vector3(-_startPosX + (_distance * i), _startPos.y, _startPos.z);

			// Each button gets this object as its click target and the reward parent as its reward
			// holder, once only.
			_objectStageGridItem.SendMessage("SetEventTrigger", this.gameObject);
			_objectStageGridItem.SendMessage("SetChildParent", _objectRewardParent);
			
			_objectList.Add( _objectStageGridItem);
		}

	}

	void OnEnable()
	{
		_uiPanel.alpha = 1;
		this.transform.localPosition = Vector3.zero;
	}

	void SetCampaignList(CampaignSpinoffChapterBasic _basic)
	{
		_chapterBasic = _basic;
		_itemBasicList = _chapterBasic._campaignModeBattleList;
		int _clearStageNumber = UserCampaignSpinoffManager.GetChapterNumber(_chapterBasic._index);

		// The chapter must have at most _maxGridItem battles, since the pool holds only that many
		// buttons.
		for( int i = 0, iCount = _itemBasicList.Count; i < iCount; ++i)
		{
			_objectList[i].SetActive(true);
			_objectList[i].SendMessage("SetItemIndex", i);		
			_objectList[i].SendMessage("CreateStageItemInfo", _itemBasicList[i]);

			// Stages at or below the cleared number are open and the rest are locked: with a
			// cleared number of 3, stages 1 to 3 open and 4 onward lock.
			if( _itemBasicList[i]._stageNumber <= _clearStageNumber)
			{				
				_objectList[i].SendMessage("SetStageItem", StageButtonValue.SSV_OPEN);
			}
			else if( _itemBasicList[i]._stageNumber > _clearStageNumber)
			{
				_objectList[i].SendMessage("SetStageItem", StageButtonValue.SSV_CLEAR_LIMIT);
			}
		}

		// Pool items past this chapter's stages are hidden, so no stage of a longer chapter shown
		// before stays on the strip.
		for( int i = _itemBasicList.Count; i < _maxGridItem; ++i)
		{
			_objectList[i].SetActive(false);
		}
	}

	void OnStageSelectGridItem(CampaignSpinoffBattleBasic _targetBattleBasic)
	{
		if( _itemBasicList == null)
		{
			GameUtil.Log("_itemBasicList is null");
			return;
		}

		// The focus effect is hidden first; if no battle matches, it stays hidden, but the owner
		// is still told about the click.
		_objectFocusEffect.SetActive(false);

		for( int i = 0, iCount = _itemBasicList.Count; i < iCount; ++i)
		{
			if( _itemBasicList[i]._index == _targetBattleBasic._index)
			{
				Transform _transfrom = _objectFocusEffect.transform;
				_transfrom.parent = _objectList[i].transform;
				_transfrom.localPosition = Vector3.zero;
				_objectFocusEffect.SetActive(true);
				break;
			}
		}
		_ownerWindow.SendMessage("OnStageSelect", _targetBattleBasic);
	}
}
