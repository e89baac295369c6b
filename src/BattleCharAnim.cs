/*
 * Plays one-shot animations such as dodge and wounded on a character's Animation component,
 * loading clips by name from the animation bundle on demand. SetBattleCharData preloads the dodge
 * and escape clips. SetPlayAnim adds a missing clip, then restarts playback through a single
 * AnimationCallback coroutine. Each clip this component adds is recorded, so OnDisable can remove
 * exactly those.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattleCharAnim : MonoBehaviour
{
    public UnityEngine.Animation _animationParent;

    private BattleCharData _battleCharData;
    private CharBasic _charBasic;
    /// <summary>
    /// Names of clips added here, so SetDeckOut removes only these and leaves the Animation's own
    /// clips.
    /// </summary>
    private List<string> _clipNameList = new List<string>();

    void OnDisable()
    {
        SetDeckOut();
    }
    
    private void SetDeckOut()
    {
        for (int i=0; i<_clipNameList.Count; i++)
        {
            // Names whose clip is already gone are skipped.
            if (_animationParent.GetClip(_clipNameList[i]) != null)
            {
                _animationParent.RemoveClip(_clipNameList[i]);
            }
        }
        _clipNameList.Clear();
    }

    private void AddAnimClip(string _animName)
    {
        // In design data, "none" means the character has no such animation.
        if (_animName == "none")
        {
            return;
        }
        AnimationClip _clip = ResourceManager.Load(BundleType.Anim, _animName) as AnimationClip;
        if (_clip == null)
        {
            GameUtil.Log("BattleCharAnim : AddClip None : " + _animName);
            return;
        }
        // A name is recorded only after its clip loaded, so the removal list matches what was
        // added.
        _clipNameList.Add(_animName);
        _animationParent.AddClip(_clip, _animName);
    }
    
    private void SetBattleCharData(BattleCharData _data)
    {
        _battleCharData = _data;
        _charBasic = _battleCharData.GetChar();
        // The transform is reset even when no character data is present, before that check
        // returns.
        _animationParent.transform.localPosition = Vector3.zero;
        _animationParent.transform.localScale = Vector3.one;
        if (_charBasic == null)
        {
            return;
        }

        AddAnimClip(_battleCharData.GetCharDesignBasic()._dodgeAnim);
        AddAnimClip(_battleCharData.GetCharDesignBasic()._escapeAnim);
    }
    
    
    private void SetDodge()
    {
        SetPlayAnim(_battleCharData.GetCharDesignBasic()._dodgeAnim);
        // Besides the clip, a dodge sends an effect and a color tint to other components on the
        // same object; loop and grid color are both off.
        base.gameObject.SendMessage("CreateEffect", _battleCharData.GetCharDesignBasic()._dodgeEffect);
        base.gameObject.SendMessage("SetColor", new ColorData(_battleCharData.GetCharDesignBasic()._dodgeEffectColor, _battleCharData.GetCharDesignBasic()._dodgeEffectColorSec, _battleCharData.GetCharDesignBasic()._dodgeEffectColorInSec, _battleCharData.GetCharDesignBasic()._dodgeEffectColorOutSec, false, false));

    }
    
    private void SetWounded(string _animName)
    {
        // The wounded clip plays only when the design's _isTargetAction is 1.
        if(_battleCharData.GetCharDesignBasic()._isTargetAction == 1)
        {
            SetPlayAnim(_animName);
        }
    }
    
    private void SetPlayAnim(string _animName)
    {
        if (string.Empty == _animName || "none" == _animName)
        {
            return;
        }

        if (_animationParent.GetClip(_animName) == null)
        {
            AddAnimClip(_animName);
        }
        
        // Stopping all coroutines ends any earlier AnimationCallback, so only the newest clip's
        // coroutine runs.
        StopAllCoroutines();
        StartCoroutine("AnimationCallback", _animName);
    }
    
    private IEnumerator AnimationCallback(string _animName)
    {
        // Stop before Play restarts the clip from its beginning, even when it is the one already
        // playing.
        _animationParent.Stop();
        _animationParent.Play(_animName);
        
        while(_animationParent.isPlaying == true)
        {
            yield return null;
        }
    }
}
