using UnityEngine;

/// <summary>
/// The NGUI atlases by name: the atlas prefab "Atlas/NAME/NAME" that the asset bundles hold.
/// </summary>
public static class nguiSpriteManager
{
    public static UIAtlas GetAtlas(string _atlasName)
    {
        return GameUtil.GetSafeComponent<UIAtlas>(GameUtil.LoadSpriteCollection("Atlas/" + _atlasName + "/" + _atlasName));
    }
}
