/*
 * Shows a per-team idle bone prefab on a character and drives its idle, cast and die clips. Bone
 * prefabs load from the bundle once per name into _idleBoneMap under _objectBoneParent, and the
 * red team is mirrored on z. SetBattleCharData, also run on a costume change, builds the additive
 * sprite and calls LoadIdleBone, which picks the team's bone and starts idle. Cast and die clips
 * play through AnimationCallback, which returns to idle when a clip ends unless the character is
 * dead. Move and action can hide the bone and stop its coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
	
public class BattleCharBone : MonoBehaviour
{
    public GameObject _objectBoneParent;
    public GameObject _objectCharAdditive;

    private BattleCharData _battleCharData;
    private GameObject _objectIdleBone;
    private Animation _animationIdle;
	private TeamType _teamType;
    /// <summary>
    /// Bone name mapped to its instance: each name is loaded once and kept until DeleteIdleBone
    /// destroys them all.
    /// </summary>
    private Dictionary<string, GameObject> _idleBoneMap = new Dictionary<string, GameObject>();
	
	void OnDisable()
	{
		SetDeckOut();
	}
	
	private void SetDeckOut()
	{
		StopAllCoroutines();
		DeleteIdleBone();
	}
	
	private void DeleteIdleBone()
	{
		// Every cached bone is destroyed, including those from earlier costumes, not only the
		// current one.
		foreach (KeyValuePair<string, GameObject> _idleBone in _idleBoneMap)
		{
			Destroy(_idleBone.Value);
		}
		_idleBoneMap.Clear();

		_objectIdleBone = null;
		_animationIdle = null;
	}
	
	private void SetTeam(TeamType _team)
	{
		_teamType = _team;
	}
	
	private void SetBattleCharData(BattleCharData _data)
	{
		_battleCharData = _data;
		_battleCharData.SetCharObject(base.gameObject);
		if(_objectBoneParent)
		{
			_objectBoneParent.SetActive(true);
			_objectBoneParent.transform.localScale = Vector3.one;
		}
		
		_objectCharAdditive.SetActive(true);
		// The additive object is active only for the CreateSprite call and is left hidden
		// afterwards.
		_objectCharAdditive.SendMessage("CreateSprite", _battleCharData.GetCharDesignBasic().GetImageAdditiveNameByTeam(_teamType));
		_objectCharAdditive.SetActive(false);
		
		LoadIdleBone();
	}
	
	private void LoadIdleBone()
	{
		// An empty value or "none" means this team has no idle bone; a bone of an earlier costume
		// is let go, so no later clip shows it.
		if(_battleCharData.GetCharDesignBasic().GetIdleBoneByTeam(_teamType) == string.Empty || _battleCharData.GetCharDesignBasic().GetIdleBoneByTeam(_teamType) == "none")
		{
			_objectIdleBone = null;
			_animationIdle = null;
			return;
		}
		
		// Returns the cached bone or loads a new one; null when the name cannot be loaded.
		_objectIdleBone = GetBoneObject(_battleCharData.GetCharDesignBasic().GetIdleBoneByTeam(_teamType));
		
		if(_objectIdleBone == null)
		{
			return;
		}
		
		_animationIdle = _objectIdleBone.GetComponent<Animation>();
		
		Transform _tr = _objectIdleBone.transform;
		// A cached bone comes back as is, so its parent and transform are reset here every time.
		_tr.parent = _objectBoneParent.transform;
		_tr.localScale = Vector3.one;
		_tr.localPosition = Vector3.zero;
		_tr.localEulerAngles = Vector3.zero;
		
		if(_teamType == TeamType.TEAM_RED)
		{
			// Mirroring on z gives the red team a scale of (1, 1, -1).
			_tr.localScale = new Vector3(_tr.localScale.x, _tr.localScale.y, -1);
		}
		
		// A previous costume code other than -1 sets idle at once. Otherwise idle is deferred
		// through StartIdle with zero delay, after stopping any running coroutine.
		if(_battleCharData.GetPrevCostumeCode() != -1)
		{
			SetBoneIdle();
		}
		else
		{
			StopAllCoroutines();
			StartCoroutine("StartIdle", 0f);
		}
	}
	
	private IEnumerator StartIdle(float _seconds)
	{
		yield return new WaitForSeconds(_seconds);
		SetBoneIdle();
	}
	
	private void SetBoneIdle()
	{
		// A dead character gets neither the idle effect nor the idle clip.
		if (_battleCharData.IsDie() == true)
		{
			return;
		}
		// The idle effect is sent before the bone check, so it appears even when the team has no
		// bone.
		base.gameObject.SendMessage("CreateEffect", _battleCharData.GetCharDesignBasic().GetIdleEffectByTeam(_teamType));
		
		if(_objectIdleBone == null)
		{
			return;
		}
		
		if(!_objectIdleBone.activeSelf)
		{
			_objectIdleBone.SetActive(true);
		}
		
		if(_battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType) == string.Empty 
		   || _battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType) == "none")
		{
			return;
		}
		
		if(_animationIdle.GetClip(_battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType)) == null)
		{
			// The first use of a clip name loads it and adds it to the bone's Animation under that
			// name.
			AnimationClip _clip = ResourceManager.Load(BundleType.Anim, _battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType)) as AnimationClip;
			if(_clip == null)
			{
				GameUtil.Log("BattleCharBone SetBoneIdle : AddClip None : " + _battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType));
				return;
			}
			_animationIdle.AddClip(_clip, _battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType));
		}
		
		// An idle clip already playing is not restarted; only its pause state is refreshed.
		if(_animationIdle.IsPlaying(_battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType)) == true)
		{
			CheckIdleBonePause(_battleCharData.IsBuffBoneAnimPause(null));
			return;
		}
		
		// Stopping by name replaces a running AnimationCallback without ending other coroutines.
		StopCoroutine("AnimationCallback");
		StartCoroutine("AnimationCallback", _battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType));
		CheckIdleBonePause(_battleCharData.IsBuffBoneAnimPause(null));
	}
	
	private void CheckIdleBonePause(bool _animPause)
	{
		if(_animationIdle == null)
		{
			return;
		}
		
		if(_battleCharData.GetChar() == null)
		{
			return;
		}
		
		if(_animationIdle.IsPlaying(_battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType)) == false)
		{
			return;
		}
		
		if(_animationIdle[_battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType)] == null)
		{
			return;
		}
		
		if(_animPause == true)
		{
			// Speed 0 freezes the idle clip on its current frame while the buff pause holds; speed
			// 1 resumes it.
			_animationIdle[_battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType)].speed = 0;
		}
		else
		{
			_animationIdle[_battleCharData.GetCharDesignBasic().GetIdleBoneAnimIdleByTeam(_teamType)].speed = 1;
		}
		
	}
	
	private void SetBoneCast()
	{
		if (_battleCharData.IsDie() == true)
		{
			return;
		}
		
		if(_objectIdleBone == null)
		{
			return;
		}
		
		if(!_objectIdleBone.activeSelf)
		{
			_objectIdleBone.SetActive(true);
		}
		
		if(_battleCharData.GetCharDesignBasic().GetIdleBoneAnimCastByTeam(_teamType) == string.Empty 
		   || _battleCharData.GetCharDesignBasic().GetIdleBoneAnimCastByTeam(_teamType) == "none")
		{
			return;
		}
		
		if(_animationIdle.GetClip(_battleCharData.GetCharDesignBasic().GetIdleBoneAnimCastByTeam(_teamType)) == null)
		{
			AnimationClip _clip = ResourceManager.Load(BundleType.Anim, _battleCharData.GetCharDesignBasic().GetIdleBoneAnimCastByTeam(_teamType)) as AnimationClip;
			if(_clip == null)
			{
				GameUtil.Log("BattleCharBone SetBoneCast : AddClip None : " + _battleCharData.GetCharDesignBasic().GetIdleBoneAnimCastByTeam(_teamType));
			}
			else
			{
				_animationIdle.AddClip(_clip, _battleCharData.GetCharDesignBasic().GetIdleBoneAnimCastByTeam(_teamType));
			}
		}
		
		// Unlike idle there is no IsPlaying check, so a cast always restarts from the beginning.
		StopCoroutine("AnimationCallback");
		StartCoroutine("AnimationCallback", _battleCharData.GetCharDesignBasic().GetIdleBoneAnimCastByTeam(_teamType));
	}
	
	private void SetBoneMove()
	{
		if(_objectIdleBone == null)
		{
			return;
		}
		
		// The bone hides only when the flag is nonzero. StopAllCoroutines also ends
		// AnimationCallback, so the bone is not brought back to idle while hidden.
		if(_battleCharData.GetCharDesignBasic()._idleBoneMoveHide == 0)
		{
			return;
		}
		
		StopAllCoroutines();
		_objectIdleBone.SetActive(false);
	}
	
	private void SetBoneAction()
	{
		if(_objectIdleBone == null)
		{
			return;
		}
		
		if(_battleCharData.GetCharDesignBasic()._idleBoneActionHide == 0)
		{
			return;
		}
		
		StopAllCoroutines();
		_objectIdleBone.SetActive(false);
	}
	
	private void SetBoneDie()
	{
		if(_objectIdleBone == null)
		{
			return;
		}
		
		if(!_objectIdleBone.activeSelf)
		{
			_objectIdleBone.SetActive(true);
		}
		
		if(_battleCharData.GetCharDesignBasic()._dieAnim == string.Empty || _battleCharData.GetCharDesignBasic()._dieAnim == "none")
		{
			return;
		}
		
		// Once the die clip ends, AnimationCallback sees IsDie and does not return to idle.
		if(_animationIdle.GetClip(_battleCharData.GetCharDesignBasic()._dieAnim) == null)
		{
			AnimationClip _clip = ResourceManager.Load(BundleType.Anim, _battleCharData.GetCharDesignBasic()._dieAnim) as AnimationClip;
			if(_clip == null)
			{
				GameUtil.Log("BattleCharBone SetBoneDie : AddClip None : " + _battleCharData.GetCharDesignBasic()._dieAnim);
			}
			else
			{
				_animationIdle.AddClip(_clip, _battleCharData.GetCharDesignBasic()._dieAnim);
			}
		}
		
		StopCoroutine("AnimationCallback");
		StartCoroutine("AnimationCallback", _battleCharData.GetCharDesignBasic()._dieAnim);
	}
	
	private IEnumerator AnimationCallback(string _animName)
	{
		if(_animationIdle == null)
		{
			yield break;
		}
		
		_animationIdle.Stop();
		_animationIdle.Play(_animName);
		
		while(_animationIdle.isPlaying == true)
		{
			yield return null;
		}
		
		// After a cast clip ends, control lands here; so does an idle clip that finishes, and
		// SetBoneIdle then starts it again.
		if (_battleCharData.IsDie() == false)
		{
			SetBoneIdle();
		}
	}
	
	private void OnChangeCostumePrepareProcess()
	{
		// Hides the current costume's bone before the new data arrives; this can load the bone if
		// it was never cached.
		GameObject _objectBone = GetBoneObject(_battleCharData.GetCharDesignBasic().GetIdleBoneByTeam(_teamType));
		if(_objectBone != null)
		{
			_objectBone.SetActive(false);
		}
	}
	
	private void OnChangeCostume(BattleCharData _data)
	{
		SetBattleCharData(_data);
	}
	
	private GameObject GetBoneObject(string _boneName)
	{
		GameObject _gameObject = FindBoneObject(_boneName);
		if(_gameObject == null)
		{
			_gameObject = AddBoneObject(_boneName);
		}
		return _gameObject;
	}

    private GameObject FindBoneObject(string _boneName)
	{
        GameObject _gameObject = null;
		if(_idleBoneMap.TryGetValue(_boneName, out _gameObject) == true)
		{
			return _gameObject;
		}

		return null;
	}

    private GameObject AddBoneObject(string _boneName)
    {
		if(_boneName == string.Empty || _boneName == "none")
		{
			return null;
		}
		
		if (_idleBoneMap.ContainsKey(_boneName) == true)
		{
			return FindBoneObject(_boneName);
		}
		
		GameObject _objectBone = ResourceManager.LoadBundleToGameObject(BundleType.Prefab, _boneName);
		if(_objectBone == null)
		{
            GameUtil.Log("AddBoneObject null : " + _boneName);
			return null;
		}
		// A new instance stays hidden until SetBoneIdle, SetBoneCast or SetBoneDie activates it.
		_objectBone.SetActive(false);
        _idleBoneMap.Add(_boneName, _objectBone);
		
		Transform _tr = _objectBone.transform;
		_tr.parent = _objectBoneParent.transform;
		_tr.localPosition = Vector3.zero;
		_tr.localScale = Vector3.one;
		_tr.localEulerAngles = Vector3.zero;
		
		if(_teamType == TeamType.TEAM_RED)
		{
			_tr.localScale = new Vector3(_tr.localScale.x, _tr.localScale.y, -1);
		}
		
		return _objectBone;
	}

}
