// Stand-in for the 2D Toolkit sprite collection lookup: the collection prefab "Atlas/NAME/NAME"
// that the host registers, when it holds the sprite asked for.
using UnityEngine;

public static class tk2dSpriteManager
{
    public static tk2dSpriteCollectionData GetCollectionData(string _atlasName, string _spriteName)
    {
        GameObject _object = Resources.Load("Atlas/" + _atlasName + "/" + _atlasName, typeof(GameObject)) as GameObject;
        if (_object == null)
            return null;
        tk2dSpriteCollectionData _data = _object.GetComponent<tk2dSpriteCollectionData>();
        if (_data == null || !_data.spriteNames.Contains(_spriteName))
            return null;
        return _data;
    }
}
