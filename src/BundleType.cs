/// <summary>
/// The kinds of asset that the asset bundles hold: prefabs and animation clips.
/// </summary>
public enum BundleType
{
    Prefab = 0,
    Anim = 1,
}
