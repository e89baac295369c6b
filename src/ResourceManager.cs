using UnityEngine;

/// <summary>
/// Loads the assets that the asset bundles hold, by kind and name: a prefab, an animation clip or a
/// sound registered under "Prefab/NAME", "Anim/NAME" or "Sound/NAME".
/// </summary>
public static class ResourceManager
{
    public static Object Load(BundleType _bundleType, string _name)
    {
        return Resources.Load(_bundleType + "/" + _name, typeof(Object));
    }

    /// <summary>
    /// A copy of the bundle's prefab of that name, or null when the bundles hold none.
    /// </summary>
    public static GameObject LoadBundleToGameObject(BundleType _bundleType, string _name)
    {
        GameObject _prefab = Load(_bundleType, _name) as GameObject;
        if (_prefab == null)
        {
            GameUtil.Log("ResourceManager.LoadBundleToGameObject none : " + _name);
            return null;
        }
        return (GameObject)Object.Instantiate(_prefab);
    }
}
