/*
 * Shows a single buff or debuff icon over a character, with remaining turns and magic value.
 * StartBuff, StartBuffDirect and EndBuff maintain a list of active BuffParents. Set always
 * displays the last entry, using the buff object for type 1 and the debuff object for type 2 and
 * hiding the other. OnDisable, or an EndBuff whose owner is dead, clears the list and hides
 * everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleCharBuff : MonoBehaviour
{
	public GameObject		_objectBuff;
	public GameObject		_objectDeBuff;
    public tk2dTextMesh		_tk2dTextMeshBuffCount;
    public tk2dTextMesh		_tk2dTextMeshMagicValueCount;
	public GameObject   	_objectBuffInfinity;
	public GameObject		_objectBuffCount;
	
	private BattleCharData 			_battleCharData;
	/// <summary>
	/// Order matters: the last entry added is the one displayed.
	/// </summary>
	private List<BuffParent>		_buffParentList = new List<BuffParent>();
	
	void Start()
	{
		DisableObject();
	}
	
	void OnDestroy()
	{
	}
	
	void OnDisable()
	{
		DisableObject();		
		_buffParentList.Clear();
	}
	
	private void DisableObject()
	{
		_objectBuff.SetActive(false);
		_objectDeBuff.SetActive(false);
		_objectBuffInfinity.SetActive(false);
		_objectBuffCount.SetActive(false);
	}
	
	private void SetDie()
	{
	}
	
	private void SetBattleCharData(BattleCharData _data)
	{
		_battleCharData = _data;
		CharBasic _char = _data.GetChar();
		
		if(_char == null)
		{
			return;
		}
	}
	
	private void StartBuff(BuffParent _parent)
	{
		BuffBasic _buffBasic = _parent.GetBuffBasic();
		
		if(_buffBasic == null)
		{
			return;
		}
		
		// Buffs whose small icon is "none" are never listed, so they are never shown.
		if (_buffBasic._buffSmallIcon == "none")
		{
			return;
		}
		
		// No duplicate check here, unlike StartBuffDirect; a parent added twice stays listed until
		// EndBuff has run twice, since each call removes one occurrence.
		_buffParentList.Add(_parent);
		Set();
	}
	
	private void StartBuffDirect(BuffParent _parent)
	{
		BuffBasic _buffBasic = _parent.GetBuffBasic();
		
		if(_buffBasic == null)
		{
			return;
		}
		
		if (_buffBasic._buffSmallIcon == "none")
		{
			return;
		}
		
		if (_buffParentList.Contains(_parent) == false)
		{
			_buffParentList.Add(_parent);
		}
			
		Set();
	}
	
	private void EndBuff(BuffParent _parent)
	{	
		// Missing data, a missing character or a dead owner clears every buff at once instead of
		// removing one.
		if(_battleCharData == null || _battleCharData.GetChar() == null || _parent.GetBuffOwner().IsDie() == true)
		{
			_buffParentList.Clear();
			DisableObject();
			return;
		}
		
		if(_buffParentList.Contains(_parent) == true)
		{
			_buffParentList.Remove(_parent);
			Set();
		}
	}
	
	private void Set()
	{
		if(_buffParentList.Count > 0)
		{
			// If buffs A then B were added, B shows; ending B shows A again.
			BuffParent _parent = _buffParentList[_buffParentList.Count - 1];
			BuffBasic _buffBasic = _parent.GetBuffBasic();
			string _spriteName = _buffBasic._buffSmallIcon;
			
			// Types other than 1 and 2 leave the current display unchanged.
			if(_buffBasic._type == 1)
			{					
				if(string.IsNullOrEmpty(_spriteName) == true || _spriteName == "none")
				{
					_spriteName = "icon_buff";
				}
				
				BuffShow(_objectBuff, _spriteName, _parent.GetRemainTurnCount(), _parent.GetRemainMagicValue());
				if(_objectDeBuff.activeSelf)
				{
					_objectDeBuff.SetActive(false);
				}
			}
			else if(_buffBasic._type == 2)
			{
				if(string.IsNullOrEmpty(_spriteName) == true || _spriteName == "none")
				{
					_spriteName = "icon_debuff";
				}
				
				BuffShow(_objectDeBuff, _spriteName, _parent.GetRemainTurnCount(), _parent.GetRemainMagicValue());
				if(_objectBuff.activeSelf)
				{
					_objectBuff.SetActive(false);
				}
			}
		}
		else
		{
			if(_objectDeBuff.activeSelf)
			{
				_objectDeBuff.SetActive(false);
			}
			if(_objectBuff.activeSelf)
			{
				_objectBuff.SetActive(false);
			}
			if(_objectBuffCount.activeSelf)
			{
				_objectBuffCount.SetActive(false);
			}
		}
	}
	
	private void BuffShow(GameObject _object, string _buffIconName, int _count, int _magicValue)
	{
		// A newly shown icon fades from alpha 0 to 1 over 0.5 s; an icon already visible only
		// swaps its sprite and resets to white.
		if(_object.activeSelf == false)
		{
			_object.SetActive(true); 
			_object.SendMessage("ChangeSpriteByName", _buffIconName);
			_object.SendMessage("StartFadeEffect", new ColorFadeData(new Color(1,1,1,0), 0, new Color(1,1,1,1), 0.5f));
		}
		else 			
		{
			_object.SendMessage("ChangeSpriteByName", _buffIconName);
			_object.SendMessage("SetColor", Color.white);
		}
		
		// The count row shows only when turns remain, and the magic value appears only inside it
		// and only when above 0.
		if(_count > 0)
		{
			if(_objectBuffCount.activeSelf == false)
			{
				_objectBuffCount.SetActive(true);
			}
			
			// 1000 or more remaining turns shows the infinity mark instead of a number.
			if(_count >= 1000)
			{
				_tk2dTextMeshBuffCount.gameObject.SetActive(false);
				_objectBuffInfinity.SetActive(true);
			}
			else
			{
				_objectBuffInfinity.SetActive(false);
				_tk2dTextMeshBuffCount.gameObject.SetActive(true);
				_tk2dTextMeshBuffCount.text = _count.ToString();
			}
			
			if(_magicValue > 0)
			{
				_tk2dTextMeshMagicValueCount.gameObject.SetActive(true);
				_tk2dTextMeshMagicValueCount.text = _magicValue.ToString();
			}
			else
			{
				_tk2dTextMeshMagicValueCount.gameObject.SetActive(false);
			}
		}
		else
		{
			_objectBuffCount.SetActive(false);
		}
	}
}
