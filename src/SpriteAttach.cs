/*
 * Picks a locale-specific sprite in Awake and applies it to a UISprite, a button's normal sprite,
 * or both. Korean builds always use _spriteKor. Other builds use _spriteGL unless it is empty or
 * "none", and then fall back to _spriteKor. Each value is an "atlas*sprite" pair.
 */
using UnityEngine;

public class SpriteAttach : MonoBehaviour {

    public string _spriteKor;
    public string _spriteGL;
    public UISprite _spr;                   //sticker 를 붙이려고 쓰는 변수
    public UIButton _buttonSpr;

	void Awake () 
    {
        // With neither target set, there is nothing to change.
        if(_spr == null && _buttonSpr == null)
        {
            return;
        }

        if (_spr != null)
        {
            if (AppLocaleData.IsKORBuild())
            {
                SetSprite(_spriteKor);
            }
            else
            {
                if (!string.IsNullOrEmpty(_spriteGL) && _spriteGL != "none")
                {
                    SetSprite(_spriteGL);
                }
                else
                {
                    SetSprite(_spriteKor);
                }
            }
        }

        if (_buttonSpr != null)
        {
            if (AppLocaleData.IsKORBuild())
            {
                SetButtonSprite(_spriteKor);
            }
            else
            {
                if (!string.IsNullOrEmpty(_spriteGL) && _spriteGL != "none")
                {
                    SetButtonSprite(_spriteGL);
                }
                else
                {
                    SetButtonSprite(_spriteKor);
                }
            }
        }
    }

    void SetSprite(string _sprteName)
    {
        // Example: "Common*btn_ok" splits into atlas "Common" and sprite "btn_ok". Any parts after
        // the second are ignored, and a value without "*" is only logged.
        string[] _txt = _sprteName.Split('*');
        if (_txt.Length < 2)
        {
            GameUtil.Log("ChangeSpriteByPath Error Path!!!!! : " + _sprteName);
        }
        else
        {
            _spr.atlas = nguiSpriteManager.GetAtlas(_txt[0]);
            _spr.spriteName = _txt[1];
        }
    }

    void SetButtonSprite(string _sprteName)
    {
        string[] _txt = _sprteName.Split('*');
        if (_txt.Length < 2)
        {
            GameUtil.Log("ChangeSpriteByPath Error Path!!!!! : " + _sprteName);
        }
        else
        {
            // The atlas goes on the sprite of the button's tween target, and the name becomes the
            // button's normal-state sprite.
            _buttonSpr.tweenTarget.GetComponent<UISprite>().atlas = nguiSpriteManager.GetAtlas(_txt[0]);
            _buttonSpr.normalSprite = _txt[1];
        }
    }
}
