/*
 * One row of the received-goods list: it shows an icon and a label for a single goods entry and
 * opens a detail viewer when clicked. Icons are created lazily, one per icon kind, and cached in
 * _objectIconList, so switching a recycled row between goods kinds only toggles existing objects.
 * SetReciveResultItem hides every cached icon, then picks the icon and label text by element type.
 * OnDisable clears the stored goods so a hidden row cannot open a viewer.
 */
using UnityEngine;
using System.Text;

public class AllReciveResultGridItem : MonoBehaviour
{
	#region Value
	public UILabel _labelItemInfo;
	RandomGoodsBasic _goodsBasic = null;
	/// <summary>
	/// Per-kind scale for created icons, indexed by the same element type value as the icon cache
	/// and the prefab name table.
	/// </summary>
	public Vector3[] _iconScale = new Vector3[21];
	public Vector3 _iconPosition = new Vector3(-167f, 0, 0);
	StringBuilder _sb = new StringBuilder();
	private GameObject[] _objectIconList = new GameObject[21];
	/// <summary>
	/// Prefab names under Prefabs/Icon, indexed by element type value; an empty entry means that
	/// kind has no icon of its own.
	/// </summary>
	private string[] _stringIconName = new string[]
	{
		string.Empty,
		"CharSimpleIcon",
		"EquipIcon",
		string.Empty,
		string.Empty,
		string.Empty,
		"ItemIcon",
		"CurrencyIcon",
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		string.Empty,
		"SoulItemIcon",
		string.Empty
	};
	#endregion
	
	#region Func
	GameObject GetIcon(int _type)
	{
		// Creates the icon on first request and keeps it inactive for reuse; the caller activates
		// it.
		if ( _objectIconList[_type] == null )
		{
			// Kinds with no prefab name return null, and callers then return without setting a new
			// label.
			if ( string.IsNullOrEmpty(_stringIconName[_type]) == true )
				return null;
			
			_objectIconList[_type] = (GameObject)Instantiate(Resources.Load("Prefabs/Icon/"+_stringIconName[_type], typeof(GameObject)), Vector3.zero, Quaternion.identity);
			Transform _transform = _objectIconList[_type].transform;
			_transform.parent = gameObject.transform;
			_transform.localScale = _iconScale[_type];
			_transform.localPosition = _iconPosition;
			_transform.gameObject.SetActive(false);
		}
		
		return _objectIconList[_type];
	}
	
	void AllClearIcon()
	{
		for ( int i = 0 ; i < 21 ; i++ )
		{
			if ( _objectIconList[i] == null )
				continue;			
			_objectIconList[i].SetActive(false);
		}
	}
	
	void OnDisable()
	{
		// Clearing the goods turns OnClickShow into a no-op until the row is filled again.
		_goodsBasic = null;
		AllClearIcon();
	}
	
	void SetReciveResultItem(RandomGoodsBasic _goods)
	{
		// Clears the reused builder before this entry's text is appended.
		_sb.Length = 0;
		_goodsBasic = _goods;
		
		// Hides icons left over from the previous entry shown in this recycled row.
		AllClearIcon();

		switch((ElementType)_goodsBasic._type)
		{
			case ElementType.ET_NONE:break;
				// 캐릭터
			case ElementType.ET_CHAR:
			{
				CharBasic _charBasic = CharInfoData.GetCharBasicByCode(_goodsBasic._code);
				if (_charBasic != null)
				{
					GameObject _object = GetIcon((int)ElementType.ET_CHAR);
					if (_object == null)
						return;
					_object.SetActive(true);
					_object.SendMessage("SetCharPath", _charBasic.GetCharDesignBasic(0)._uiIconImageName);
					_object.SendMessage("SetStar", _charBasic);
					_object.SendMessage("SetCharType", _charBasic._type);
					// For characters the goods count is shown as the level, raised to at least 1,
					// so a count of 0 shows level 1.
					int _level = Mathf.Max(1, _goodsBasic._count);
					_object.SendMessage("SetLevelByData", new IconLevelData(_level, _charBasic._growthInfo._maxLevel));
					_sb.Append(_charBasic._name);
					_labelItemInfo.text = _sb.ToString();
				}
				else
				{
					GameUtil.Log("SetReciveResultItem > _charBasic null " + _goodsBasic._code);
				}					
			} break;
				// 장비
			case ElementType.ET_EQUIP:	
			{
				EquipmentBasic _equipBasic = EquipmentInfoData.GetEquipmentByCode(_goodsBasic._code);
				if (_equipBasic != null)
				{
					GameObject _object = GetIcon((int)ElementType.ET_EQUIP);
					if (_object == null)
						return;
					_object.SetActive(true);
					_object.SendMessage("SetEquipmentBasic", _equipBasic);
					_object.SendMessage("SetEquipmentGrade");
					_sb.Append(_equipBasic._mainBasic._name);
					_labelItemInfo.text = _sb.ToString();
				}
				else
				{
					GameUtil.Log("SetReciveResultItem > _equipBasic null " + _goodsBasic._code);
				}					
			}break;
				// 재료
			case ElementType.ET_RESOURCES:	
			{
				ResourcesBasic _resourcesBasic = ResourcesData.GetResourcesBasicByCode(_goodsBasic._code);
				if (_resourcesBasic != null)
				{
					GameObject _object = GetIcon((int)ElementType.ET_RESOURCES);
					if (_object == null)
						return;
					_object.SetActive(true);
					_object.SendMessage("SetResourcesInvenBasic", _resourcesBasic);
					_object.SendMessage("OnColliderEnabled", false);
					// The label is the name, a space and the count, so a count of 5 ends in " 5".
					_sb.Append(_resourcesBasic._nameNoneBB).Append(" ").Append(_goodsBasic._count);
					_labelItemInfo.text = _sb.ToString();
				}
				else
				{
					GameUtil.Log("SetReciveResultItem > _resourcesBasic null " + _goodsBasic._code);
				}					
			}break;
				// 랜덤 박스
			case ElementType.ET_RANDOM_BOX:	
			{
				RandomBoxBasic _randomBoxBasic = RandomBoxData.GetRandomBoxBasic(_goodsBasic._code);
				if (_randomBoxBasic != null)
				{
					// Random boxes reuse the resources icon slot, so one icon object serves both
					// kinds in this row.
					GameObject _object = GetIcon((int)ElementType.ET_RESOURCES);
					if (_object == null)
						return;
					_object.SetActive(true);
					_object.SendMessage("SetRandomBoxBasic", _randomBoxBasic);
					_object.SendMessage("OnColliderEnabled", false);
					_sb.Append(_randomBoxBasic._nameNoneBB).Append(" ").Append(_goodsBasic._count);
					_labelItemInfo.text = _sb.ToString();
				}
				else
				{
					GameUtil.Log("SetReciveResultItem > _randomBoxBasic null " + _goodsBasic._code);
				}					
			}break;
			case ElementType.ET_COSTUME:
			{
				CostumeBasic _costumeBasic = CostumeData.GetCostumeBasicByCostumeCode(_goodsBasic._code);
				
				if (_costumeBasic != null)
				{
					// Costumes reuse the character icon but hide its star, type and level parts;
					// the label comes straight from the costume name without the builder.
					GameObject _object = GetIcon((int)ElementType.ET_CHAR);
					if (_object == null)
						return;
					_object.SetActive(true);
					_object.SendMessage("SetCharPath", _costumeBasic.GetCharDesignBasic()._uiIconImageName);
					_object.SendMessage("DisableStar");
					_object.SendMessage("DisableCharTypeIcon");
					_object.SendMessage("DisableLevel");
					_labelItemInfo.text = _costumeBasic.GetCostumeName();
				}
				
			}break;
			case ElementType.ET_SOUL_ITEM:
			{
				// A soul item is built from its code, and only an entry whose basic data exists is
				// shown.
				SoulItemExtendsData _soulItemExtendsData = new SoulItemExtendsData(_goodsBasic._code);
				if ( _soulItemExtendsData.GetBasic() != null )
				{ 
					GameObject _object = GetIcon((int)ElementType.ET_SOUL_ITEM);
					
					if (_object == null)
						return;
					_object.SetActive(true);
					_object.SendMessage("SetSoulItemExtendsData", _soulItemExtendsData);
					_object.SendMessage("SetBackGoundSacle", Vector3.one);
					_labelItemInfo.text = _soulItemExtendsData.GetBasic()._fullName;
				}
			}break;
			case ElementType.ET_DUELSWORD:
			case ElementType.ET_GOLD:
			case ElementType.ET_JEWELRY:
			case ElementType.ET_ESCORTSTONE:
			case ElementType.ET_ENERGY:
			case ElementType.ET_MOVEMENT:
			case ElementType.ET_MEDAL:
			case ElementType.ET_HONORPOINT:
			case ElementType.ET_ARENASWORD:
			case ElementType.ET_NEWSTAR_DUELSWORD:
			case ElementType.ET_MONSTER_HORN:	
			{
				// Every currency-like type shares the gold icon slot; the icon tells them apart by
				// the type passed in CurrencyIconData.
				GameObject _object = GetIcon((int)ElementType.ET_GOLD);

				if (_object == null)
					return;
				_object.SetActive(true);
				_object.SendMessage("SetCurrencyIcon", new CurrencyIconData(_goodsBasic._type, IconCount.NONE));
				_object.SendMessage("OnColliderEnabled", false);
				_sb.Append(LocalTextData.GetCurrencyNameNoneBB(_goodsBasic._type)).Append(" ").Append(_goodsBasic._count);
				_labelItemInfo.text = _sb.ToString();
			}break;
		}
	}

	public void OnClickShow()
	{
		// Rows with no goods assigned ignore the click.
		if (_goodsBasic == null)
			return;

		if ( FindObjectManager.instance ) 
		{
			FindObjectManager.instance.SetViewer(new ViewerCardInfo(_goodsBasic._type, _goodsBasic._code, _goodsBasic._count));
		}
	}
	#endregion
}
