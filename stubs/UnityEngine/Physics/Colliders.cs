// Stand-in for Unity's Collider, BoxCollider, SphereCollider and CapsuleCollider: world-space shapes for a plain
// physics step (segment hits, closest points), not a physics engine.
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }

        // Capsule form (segment pa-pb swollen by r) in world space; a sphere has pa == pb. The base is a point.
        internal virtual void Capsule(out Vector3 pa, out Vector3 pb, out float r) { pa = pb = transform.position; r = 0f; }

        internal virtual Vector3 Closest(Vector3 p)
        {
            Capsule(out Vector3 pa, out Vector3 pb, out float r);
            Vector3 q = Physics.OnSegment(pa, pb, p), d = p - q;
            return d.sqrMagnitude <= r * r ? p : q + d.normalized * r;
        }

        // First entry of segment a-b into the shape: t in [0,1] along the segment, outward normal. No hit from inside.
        internal virtual bool Hit(Vector3 a, Vector3 b, out float t, out Vector3 n)
        {
            Capsule(out Vector3 pa, out Vector3 pb, out float r);
            return Physics.CapsuleHit(a, b, pa, pb, r, out t, out n);
        }

        // The shape's point furthest along dir (leading point of a move).
        internal virtual Vector3 Support(Vector3 dir)
        {
            Capsule(out Vector3 pa, out Vector3 pb, out float r);
            return (Vector3.Dot(pb - pa, dir) > 0f ? pb : pa) + dir.normalized * r;
        }

        // Bounding sphere.
        internal virtual void Bound(out Vector3 c, out float radius)
        {
            Capsule(out Vector3 pa, out Vector3 pb, out float r);
            c = (pa + pb) * 0.5f; radius = (pb - pa).magnitude * 0.5f + r;
        }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 Closest(Vector3 p)
        {
            Vector3 l = transform.InverseTransformPoint(p), h = size * 0.5f;
            for (int i = 0; i < 3; i++) l[i] = Mathf.Clamp(l[i], center[i] - Mathf.Abs(h[i]), center[i] + Mathf.Abs(h[i]));
            return transform.TransformPoint(l);
        }

        internal override bool Hit(Vector3 a, Vector3 b, out float t, out Vector3 n)
        {
            t = 0f; n = Vector3.zero;
            Vector3 la = transform.InverseTransformPoint(a), d = transform.InverseTransformPoint(b) - la, h = Abs(size * 0.5f);
            float t0 = 0f, t1 = 1f; int axis = -1; float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                float lo = center[i] - h[i], hi = center[i] + h[i];
                if (Mathf.Abs(d[i]) < 1e-12f) { if (la[i] < lo || la[i] > hi) return false; continue; }
                float ta = (lo - la[i]) / d[i], tb = (hi - la[i]) / d[i], s = -1f;
                if (ta > tb) { float x = ta; ta = tb; tb = x; s = 1f; }
                if (ta > t0 || (axis < 0 && ta * Mathf.Abs(d[i]) > -1e-4f)) { t0 = Mathf.Max(ta, 0f); axis = i; sign = s; }
                if (tb < t1) t1 = tb;
                if (t0 > t1) return false;
            }
            if (axis < 0) return false;
            Vector3 ln = Vector3.zero; ln[axis] = sign;
            n = transform.TransformDirection(ln).normalized;
            if (Vector3.Dot(n, b - a) > 0f) n = -n;
            t = t0;
            return true;
        }

        internal override Vector3 Support(Vector3 dir)
        {
            Vector3 c = transform.TransformPoint(center), ld = transform.InverseTransformPoint(c + dir) - center, h = Abs(size * 0.5f), l = center;
            float m = ld.magnitude;
            for (int i = 0; i < 3; i++) if (Mathf.Abs(ld[i]) > 0.2f * m) l[i] += Mathf.Sign(ld[i]) * h[i];
            return transform.TransformPoint(l);
        }

        internal override void Bound(out Vector3 c, out float radius)
        {
            c = transform.TransformPoint(center);
            radius = Vector3.Scale(size, transform.lossyScale).magnitude * 0.5f;
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal override void Capsule(out Vector3 pa, out Vector3 pb, out float r)
        {
            Vector3 s = Abs(transform.lossyScale);
            // The sphere always sits at the transform's origin because this SphereCollider has no
            // center, whereas Unity's shifts the sphere by its local center.
            pa = pb = transform.TransformPoint(Vector3.zero);
            r = radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z));
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;

        internal override void Capsule(out Vector3 pa, out Vector3 pb, out float r)
        {
            Vector3 s = Abs(transform.lossyScale), axis = Vector3.zero;
            axis[direction] = 1f;
            // The capsule is likewise centred on the transform's origin with no center offset,
            // whereas Unity's CapsuleCollider shifts it by its local center.
            Physics.CapsuleOf(transform.TransformPoint(Vector3.zero), transform.TransformDirection(axis).normalized,
                radius * Mathf.Max(s[(direction + 1) % 3], s[(direction + 2) % 3]), height * s[direction], out pa, out pb, out r);
        }
    }
}
