/*
 * Assigns a named NGUI atlas and sprite name to this object's UISprite once, in Awake, adding the
 * UISprite if it is absent.
 */
using UnityEngine;

public class NguiAtlasAttach : MonoBehaviour
{
    public string _atlasName;
    public string _spriteName;

    private UISprite _sprite;

    void Awake()
    {
        if (gameObject.GetComponent<UISprite>())
        {
            _sprite = gameObject.GetComponent<UISprite>();
        }
        else
        {
            _sprite = gameObject.AddComponent<UISprite>();
        }

        UIAtlas _data = nguiSpriteManager.GetAtlas(_atlasName);
        // A missing atlas leaves the sprite unchanged and only logs. The names are read only here,
        // so changing them later has no effect.
        if (_data == null)
        {
            GameUtil.Log("Not Find _atlasName : " + _atlasName + ", " + _spriteName + ", " + gameObject.name);
            return;
        }
        _sprite.atlas = _data;
        _sprite.spriteName = _spriteName;
    }
}
