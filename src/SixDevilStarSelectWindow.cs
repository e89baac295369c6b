/*
 * A package window offering a fixed set of characters for purchase. Opening it, modal or not,
 * creates the buttons once at the configured positions and fills each with its name, info and
 * goods index. A buy click comes back as OnBuyItem, which starts a scout purchase. On completion,
 * the first resulting goods plays the scout effect and the window closes; ShowCharInfo opens the
 * character card at max level.
 */
using UnityEngine;
using System.Collections.Generic;

public class SixDevilStarSelectWindow : PackageWindowBase
{
	public int[] _charNameLocalTextCode;
	
	public int[] _infoLocalTextCode;
	
	public Transform[] _transformButtonPositions;
	
	public GameObject _objectCharCardWindow;

	public string _playAnimClipName = "DefaultCharscout_Anim";

	List<GameObject> _buttonList = new List<GameObject>();

	override public void Init()
	{
		base.Init();
	}

	override public void OpenWindow(FestivalDataBasic _basic)
	{
		base.OpenWindow(_basic);
		
		// Make GoodsItem
		SetData();
	}
	
	override public void OpenWindowModal(FestivalDataBasic _basic)
	{
		base.OpenWindowModal(_basic);
		
		// Make GoodsItem
		SetData();
	}

    public override void OnBuyComplete()
    {
    	base.OnBuyComplete();

        if (FindObjectManager.instance)
        {
            List<RandomGoodsBasic> list = PurchaseManager.Instance.GetResultGoodsItem();
            // Only the first result plays the effect, and an empty result skips it; the window
            // closes in both cases.
            if (0 < list.Count)
            {
                FindObjectManager.instance.SetDefaultCharScoutEffect(new DefaultCharScoutEffectData(list[0], _playAnimClipName));
            }
        }
        OnClickClose();
    }
	
	void OnBuyItem(GoodsDataBasic _basic)
	{
		PurchaseManager.Instance.OnProcess(new ShopRequestData(0,  ShopType.ST_SCOUT, _basic, gameObject, OnBuyComplete));
	}
	
	void CreateButton()
	{
		// Buttons are made only while the list is empty, one per position transform, so reopening
		// the window reuses them.
		if(_buttonList != null && _buttonList.Count == 0 && _transformButtonPositions != null)
		{
			for(int i = 0; i < _transformButtonPositions.Length; ++i)
			{
				GameObject _controller = Instantiate(Resources.Load("Prefabs/PackageGUI/SixDevilStarSelectButton", typeof (GameObject))	as GameObject, Vector3.zero, Quaternion.identity) as GameObject;
				Transform  _transform = _controller.transform;
				_transform.parent = _transformButtonPositions[i];
				_transform.localScale = Vector3.one;
				_transform.localPosition = Vector3.zero;

				_buttonList.Add( _controller );
			}
		}
	}

	void SetData()
	{
		CreateButton();

		// Both code arrays need exactly one entry per button; otherwise nothing is filled and the
		// buttons keep what they last showed.
		if(_buttonList.Count != _charNameLocalTextCode.Length 
		|| _buttonList.Count != _infoLocalTextCode.Length)
		{
			return;
		}

		for(int i = 0; i < _buttonList.Count; ++i)
		{
			_buttonList[i].SendMessage("SetEventTrigger", gameObject);
			_buttonList[i].SendMessage("SetName", _charNameLocalTextCode[i]);
			_buttonList[i].SendMessage("SetInfo", _infoLocalTextCode[i]);
			_buttonList[i].SendMessage("SetButton", GetGoodsIndex(i));
		}
	}
	
	void ShowCharInfo(CharBasic _charBasic)
	{
		if(_charBasic == null)
		{
			return;
		}
		// The card shows the character at its growth max level, with the remaining values set to
		// 0.
		BattleCharData _charData = new BattleCharData(_charBasic._code, (byte)_charBasic._growthInfo._maxLevel, 0, 0, 0, 0, 0);
		_objectCharCardWindow.SetActive(true);
		_objectCharCardWindow.SendMessage("SetCharAbilltyGridInfo", new CharCardModalViewerInfo(CharacterViewerType.CVT_FELLOW, _charData));
	}
}
