// Stand-in for Unity's Rigidbody and ForceMode: a plain step (gravity, forces, swept move), not a physics engine.
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1 }

    public class Rigidbody : Component
    {
        internal Vector3 pendingAccel, pendingDv;

        public Vector3 velocity { get; set; }
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }

        // The mass is 1: a force adds its own acceleration for one fixed step, an impulse its own change of velocity.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Impulse) pendingDv += force;
            else pendingAccel += force;
        }
    }
}
