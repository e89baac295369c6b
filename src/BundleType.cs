/// <summary>
/// The kinds of asset that the asset bundles hold: prefabs, animation clips and sounds.
/// </summary>
public enum BundleType
{
    Prefab = 0,
    Anim = 1,
    Sound = 2,
}
