/*
 * Puts a named sprite from a named tk2d collection on this object whenever it is enabled. When it
 * is disabled, it swaps in a "dummy" sprite from a separate collection.
 */
using UnityEngine;

public class AtlasAttach : MonoBehaviour
{
    public string _atlasName;
    public string _spriteName;

    private tk2dSprite _sprite;
    private bool _isApplicationQuit;

    void Awake()
    {
        // Reuses an existing tk2dSprite or adds one, so OnEnable and OnDisable have a sprite to
        // set.
        if (gameObject.GetComponent<tk2dSprite>())
        {
			_sprite = gameObject.GetComponent<tk2dSprite>();
		}
        else
        {
			_sprite = gameObject.AddComponent<tk2dSprite>();
		}
    }

    void OnEnable()
    {
        tk2dSpriteCollectionData _data = tk2dSpriteManager.GetCollectionData(_atlasName, _spriteName);
        // An unknown collection leaves the sprite as it was and only logs.
        if (_data == null)
        {
            GameUtil.Log("Not Find _atlasName : " + _atlasName + ", " + _spriteName + ", " + gameObject.name);
            return;
        }
        _sprite.SetSprite(_data, _spriteName);
    }

    void OnApplicationQuit()
    {
        _isApplicationQuit = true;
    }

    // 기존에 해당 Atlas 에 마지막 스프라이트 대신 더미를 넣는 로직이 있었음.
    // 다이나믹 번들 적용 후 아틀라스가 번들이 되면서 더미를 어떻게 처리해야하나 했다가 더미도 번들로 묶기로함.
    void OnDisable()
    {
        // Skipped during shutdown so no collection is loaded while the application quits.
        if (_isApplicationQuit)
        {
            return;
        }
        GameObject atlasObject = GameUtil.LoadSpriteCollection("Atlas/EffectDummy/EffectDummy");
        if (atlasObject)
        {
            tk2dSpriteCollectionData _collections = GameUtil.GetSafeComponent<tk2dSpriteCollectionData>(atlasObject);
            // A loaded object without the collection component leaves the current sprite in place.
            if (_collections == null)
            {
                return;
            }
            _sprite.SetSprite(_collections, "dummy");
        }
    }

}
