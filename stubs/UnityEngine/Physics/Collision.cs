// Stand-in for Unity's Collision, ContactPoint and RaycastHit: plain data filled by the physics step, not a physics engine.
namespace UnityEngine
{
    public struct ContactPoint { }

    public class Collision
    {
        internal Collider collider { get; set; }
        internal Rigidbody rigidbody { get; set; }
        public ContactPoint[] contacts { get; internal set; }
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }
}
