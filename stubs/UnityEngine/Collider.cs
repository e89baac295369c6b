// Stand-in for the engine's Collider: what makes an object take taps; a disabled one takes none.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
}
