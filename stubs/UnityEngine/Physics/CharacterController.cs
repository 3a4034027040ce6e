// Stand-in for Unity's CharacterController and CollisionFlags: an upright capsule that slides along solid colliders
// and meets triggers, a plain step, not a physics engine.
namespace UnityEngine
{
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>
        /// Unity exposes skinWidth as a settable property with a default of 0.08; here it is a
        /// constant that cannot be changed.
        /// </summary>
        const float skinWidth = 0.08f;

        internal override void Capsule(out Vector3 pa, out Vector3 pb, out float r)
        {
            Vector3 s = Abs(transform.lossyScale);
            Physics.CapsuleOf(transform.position + Vector3.Scale(center, transform.lossyScale), Vector3.up,
                radius * Mathf.Max(s.x, s.z), height * s.y, out pa, out pb, out r);
        }

        /// <summary>
        /// Unlike Unity's Move, this one has no step offset or slope limit: any contact just
        /// removes the part of the motion along the contact normal.
        /// </summary>
        public CollisionFlags Move(Vector3 motion)
        {
            CollisionFlags flags = CollisionFlags.None;
            float skin = Mathf.Max(skinWidth, 0.001f);
            Bound(out Vector3 mid, out float ext);
            float reach = motion.magnitude + ext + skin;
            Rigidbody own = attachedRigidbody;
            System.Collections.Generic.List<Collider> solids = new System.Collections.Generic.List<Collider>();
            foreach (Collider c in Physics.Active())
            {
                if (c.isTrigger || c.transform.IsChildOf(transform) || (own != null && c.attachedRigidbody == own)) continue;
                c.Bound(out Vector3 bc, out float br);
                if ((bc - mid).magnitude - br <= reach) solids.Add(c);
            }
            // Conservative advance: never step further than the gap to an obstacle we approach; slide on contact.
            Vector3 rem = motion;
            for (int it = 0; it < 32 && rem.sqrMagnitude > 1e-12f; it++)
            {
                Capsule(out Vector3 pa, out Vector3 pb, out float r);
                float len = rem.magnitude, step = len;
                Vector3 dir = rem / len, block = Vector3.zero;
                foreach (Collider c in solids)
                {
                    float d = Physics.Gap(c, pa, pb, r, out Vector3 n), approach = -Vector3.Dot(dir, n);
                    if (approach <= 1e-4f) continue;
                    if (d <= skin) { block = n; break; }
                    step = Mathf.Min(step, (d - skin * 0.5f) / approach);
                }
                if (block != Vector3.zero)
                {
                    rem -= block * Vector3.Dot(rem, block);
                    flags |= block.y > 0.7f ? CollisionFlags.Below : block.y < -0.7f ? CollisionFlags.Above : CollisionFlags.Sides;
                    continue;
                }
                transform.position += dir * step;
                rem -= dir * step;
            }
            Physics.ControllerTriggers(this);
            return flags;
        }
    }
}
