// Stand-in for Unity's Rigidbody and ForceMode: a plain step (gravity, forces, drag, swept move), not a physics engine.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Rigidbody : Component
    {
        float _mass = 1f;
        internal Vector3 pendingAccel, pendingDv;

        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public float mass { get { return _mass; } set { _mass = Mathf.Max(value, 1e-7f); } }
        public float drag { get; set; }

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            switch (mode)
            {
                case ForceMode.Force: pendingAccel += force / _mass; break;
                case ForceMode.Acceleration: pendingAccel += force; break;
                case ForceMode.Impulse: pendingDv += force / _mass; break;
                default: pendingDv += force; break;
            }
        }
    }
}
