// Stand-in for the engine's Camera: no rendering, only its size, its viewport mapping and the
// lookup by layer. Layers are not simulated, so every camera draws every layer.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 1f;

        /// <summary>An orthographic camera: the viewport is 0 to 1 across the view that its size spans around it.</summary>
        public Vector3 WorldToViewportPoint(Vector3 _position)
        {
            Vector3 _center = transform.localPosition;
            return new Vector3((_position.x - _center.x) / (2f * orthographicSize) + 0.5f, (_position.y - _center.y) / (2f * orthographicSize) + 0.5f, _position.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 _position)
        {
            Vector3 _center = transform.localPosition;
            return new Vector3((_position.x - 0.5f) * 2f * orthographicSize + _center.x, (_position.y - 0.5f) * 2f * orthographicSize + _center.y, _position.z);
        }
    }

    /// <summary>Stand-in for the engine's layer names: the layers are not simulated, every name is layer 0.</summary>
    public struct LayerMask
    {
        public static int NameToLayer(string _layerName)
        {
            return 0;
        }
    }

    /// <summary>A box collider: no physics, only whether it takes touches.</summary>
    public class BoxCollider : Collider
    {
    }
}
