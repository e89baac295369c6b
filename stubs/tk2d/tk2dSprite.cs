// Stand-in for 2D Toolkit's sprite: no drawing, only the collection and sprite that it shows.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public tk2dSpriteCollectionData Collection;
    public string spriteName = string.Empty;

    /// <summary>Shows the collection's sprite of that name; false (nothing changes) when it holds none.</summary>
    public bool SetSprite(tk2dSpriteCollectionData _collection, string _name)
    {
        if (_collection == null || !_collection.spriteNames.Contains(_name))
            return false;
        Collection = _collection;
        spriteName = _name;
        return true;
    }
}
