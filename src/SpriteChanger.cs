using UnityEngine;

/// <summary>
/// A sprite whose image and colour the screens set by message: by the sprite's name, by its path
/// ("Atlas*sprite") or by colour.
/// </summary>
public class SpriteChanger : MonoBehaviour
{
	void ChangeSpriteByName(string _name)
	{
		GetComponent<UISprite>().spriteName = _name;
	}

	void ChangeSpriteByPath(string _path)
	{
		GetComponent<UISprite>().spriteName = _path;
	}

	void SetSpriteColor(Color _color)
	{
		GetComponent<UISprite>().color = _color;
	}
}
