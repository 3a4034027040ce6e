// Stand-in for Unity's Physics: gravity, raycasts and a plain per-frame step (gravity, forces, swept moves,
// enter messages), not a physics engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        const int DefaultRaycastLayers = ~4;
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

        struct Pair : System.IEquatable<Pair>
        {
            public readonly Collider A, B;
            public Pair(Collider a, Collider b) { A = a; B = b; }
            public bool Equals(Pair o) { return (ReferenceEquals(A, o.A) && ReferenceEquals(B, o.B)) || (ReferenceEquals(A, o.B) && ReferenceEquals(B, o.A)); }
            public override bool Equals(object o) { return o is Pair p && Equals(p); }
            public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(A) ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(B); }
        }

        static HashSet<Pair> triggerPairs = new HashSet<Pair>(), collisionPairs = new HashSet<Pair>();
        static readonly List<KeyValuePair<GameObject, KeyValuePair<string, object>>> outbox = new List<KeyValuePair<GameObject, KeyValuePair<string, object>>>();

        internal static List<Collider> Active()
        {
            List<Collider> list = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c != null && c.enabled && c.gameObject.activeInHierarchy) list.Add(c);
            return list;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = default(RaycastHit);
            float dl = direction.magnitude;
            if (dl < 1e-9f || maxDistance <= 0f) return false;
            float dist = Mathf.Min(maxDistance, 1e5f), best = 2f;
            Vector3 end = origin + direction / dl * dist;
            foreach (Collider c in Active())
            {
                if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
                c.Bound(out Vector3 bc, out float br);
                if ((OnSegment(origin, end, bc) - bc).sqrMagnitude > br * br) continue;
                if (c.Hit(origin, end, out float t, out _) && t < best)
                {
                    best = t;
                    // Only the collider is filled in; Unity's RaycastHit also carries the hit
                    // point, normal and distance.
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return best <= 1f;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
        }

        public static void Simulate(float step)
        {
            if (step <= 0f) return;
            List<Collider> all = Active();
            Dictionary<Collider, Rigidbody> body = new Dictionary<Collider, Rigidbody>();
            foreach (Collider c in all) body[c] = c.attachedRigidbody;

            foreach (Rigidbody rb in Object.FindObjectsOfType<Rigidbody>())
            {
                if (rb == null || !rb.gameObject.activeInHierarchy) continue;
                // A force acts for one fixed step, as in Unity, so a single AddForce gives the same speed at any frame rate.
                Vector3 v = rb.velocity + rb.pendingDv + rb.pendingAccel * Time.fixedDeltaTime;
                rb.pendingDv = rb.pendingAccel = Vector3.zero;
                if (rb.isKinematic) continue;
                if (rb.useGravity) v += gravity * step;
                rb.velocity = v;
                Vector3 disp = v * step;
                float len = disp.magnitude;
                if (len < 1e-7f) continue;
                // Sweep the leading point of each of the body's colliders along the move.
                float best = 1f;
                Collider mine = null, other = null;
                List<KeyValuePair<float, Pair>> crossed = new List<KeyValuePair<float, Pair>>();
                foreach (Collider c in all)
                {
                    if (body[c] != rb) continue;
                    // Only each collider's single leading point is swept, so an obstacle that only
                    // the side of the shape would brush is not met, whereas Unity tests the whole
                    // shape; the sweep does stop a fast body at the first solid in its path.
                    Vector3 s = c.Support(disp), e = s + disp;
                    foreach (Collider o in all)
                    {
                        if (body[o] == rb) continue;
                        o.Bound(out Vector3 bc, out float br);
                        if ((OnSegment(s, e, bc) - bc).sqrMagnitude > br * br) continue;
                        if (!o.Hit(s, e, out float t, out _))
                        {
                            // A solid moved by its transform came over the leading point since the last step: they meet at the
                            // start, as Unity's overlap test finds them.
                            if (c.isTrigger || o.isTrigger || (o.Closest(s) - s).sqrMagnitude > 1e-8f) continue;
                            t = 0f;
                        }
                        if (c.isTrigger || o.isTrigger) crossed.Add(new KeyValuePair<float, Pair>(t, new Pair(c, o)));
                        else if (t <= best) { best = t; mine = c; other = o; }
                    }
                }
                foreach (KeyValuePair<float, Pair> k in crossed)
                    if ((other == null || k.Key <= best) && triggerPairs.Add(k.Value)) TriggerEnter(k.Value.A, k.Value.B);
                if (other == null) { rb.transform.position += disp; continue; }
                rb.transform.position += disp * Mathf.Max(0f, best - 1e-3f / len);
                // The body stops dead on contact, whereas Unity keeps the motion along the
                // surface, subject to friction and bounciness, and also turns the body.
                rb.velocity = Vector3.zero;
                // Only OnCollisionEnter is posted; Unity also sends OnCollisionStay while the pair
                // touches and OnCollisionExit when it parts.
                if (!collisionPairs.Add(new Pair(mine, other))) continue;
                // The single contact point holds no data, whereas Unity fills in its point, normal
                // and separation.
                Post(mine, "OnCollisionEnter", new Collision { collider = other, rigidbody = body[other], contacts = new[] { new ContactPoint() } });
                Post(other, "OnCollisionEnter", new Collision { collider = mine, rigidbody = rb, contacts = new[] { new ContactPoint() } });
            }

            // Trigger overlaps where one side has a body or is a controller; touching pairs are kept until they part.
            HashSet<Pair> now = new HashSet<Pair>();
            Vector3[] cs = new Vector3[all.Count];
            float[] rs = new float[all.Count];
            for (int i = 0; i < all.Count; i++) all[i].Bound(out cs[i], out rs[i]);
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (!(a.isTrigger || b.isTrigger) || (body[a] != null && body[a] == body[b])) continue;
                    if (body[a] == null && body[b] == null && !(a is CharacterController) && !(b is CharacterController)) continue;
                    if ((cs[i] - cs[j]).magnitude > rs[i] + rs[j] || !Near(a, b, 0f)) continue;
                    Pair p = new Pair(a, b);
                    now.Add(p);
                    if (!triggerPairs.Contains(p)) TriggerEnter(a, b);
                }
            // Pairs that have parted are dropped without a message, whereas Unity also sends
            // OnTriggerExit on parting and OnTriggerStay each step while they overlap.
            triggerPairs = now;
            HashSet<Collider> live = new HashSet<Collider>(all);
            collisionPairs.RemoveWhere(p => !live.Contains(p.A) || !live.Contains(p.B) || !Near(p.A, p.B, 0.02f));
            Flush();
        }

        internal static void ControllerTriggers(CharacterController cc)
        {
            foreach (Collider c in Active())
            {
                if (!c.isTrigger || c == cc || c.gameObject == cc.gameObject) continue;
                Pair p = new Pair(cc, c);
                if (Near(cc, c, 0f)) { if (triggerPairs.Add(p)) TriggerEnter(c, cc); }
                else triggerPairs.Remove(p);
            }
            Flush();
        }

        static void TriggerEnter(Collider a, Collider b) { Post(a, "OnTriggerEnter", b); Post(b, "OnTriggerEnter", a); }

        // The message goes to the collider's object and to its rigidbody's object when that differs.
        static void Post(Collider to, string message, object arg)
        {
            outbox.Add(new KeyValuePair<GameObject, KeyValuePair<string, object>>(to.gameObject, new KeyValuePair<string, object>(message, arg)));
            Rigidbody rb = to.attachedRigidbody;
            if (rb != null && rb.gameObject != to.gameObject)
                outbox.Add(new KeyValuePair<GameObject, KeyValuePair<string, object>>(rb.gameObject, new KeyValuePair<string, object>(message, arg)));
        }

        static void Flush()
        {
            KeyValuePair<GameObject, KeyValuePair<string, object>>[] list = outbox.ToArray();
            outbox.Clear();
            foreach (var m in list)
                if (m.Key != null && m.Key.activeInHierarchy) m.Key.SendMessage(m.Value.Key, m.Value.Value, SendMessageOptions.DontRequireReceiver);
        }

        // ---- geometry shared by the colliders ----

        internal static Vector3 OnSegment(Vector3 a, Vector3 b, Vector3 p)
        {
            Vector3 ab = b - a;
            float l = ab.sqrMagnitude;
            return l < 1e-12f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / l);
        }

        internal static void CapsuleOf(Vector3 c, Vector3 axis, float r, float h, out Vector3 pa, out Vector3 pb, out float radius)
        {
            float half = Mathf.Max(0f, h * 0.5f - r);
            pa = c - axis * half; pb = c + axis * half; radius = r;
        }

        internal static bool CapsuleHit(Vector3 a, Vector3 b, Vector3 pa, Vector3 pb, float r, out float t, out Vector3 n)
        {
            t = 0f; n = Vector3.zero;
            Vector3 seg = b - a;
            float len = seg.magnitude;
            if (len < 1e-9f) return false;
            Vector3 rd = seg / len, out0 = a - OnSegment(pa, pb, a);
            float d0 = out0.magnitude;
            if (d0 <= r)
            {
                // Inside: no hit; on the surface moving in: hit at the start.
                if (d0 < r - 1e-4f || d0 < 1e-9f || Vector3.Dot(rd, out0) >= 0f) return false;
                n = out0 / d0;
                return true;
            }
            float best = float.MaxValue;
            SphereHit(a, rd, pa, r, ref best);
            SphereHit(a, rd, pb, r, ref best);
            Vector3 ba = pb - pa, oa = a - pa;
            float baba = Vector3.Dot(ba, ba), bard = Vector3.Dot(ba, rd), baoa = Vector3.Dot(ba, oa);
            float ka = baba - bard * bard;
            if (ka > 1e-9f)
            {
                float kb = baba * Vector3.Dot(rd, oa) - baoa * bard, kc = baba * Vector3.Dot(oa, oa) - baoa * baoa - r * r * baba, h = kb * kb - ka * kc;
                if (h >= 0f)
                {
                    float tt = (-kb - Mathf.Sqrt(h)) / ka, y = baoa + tt * bard;
                    if (tt >= 0f && y > 0f && y < baba && tt < best) best = tt;
                }
            }
            if (best > len) return false;
            Vector3 p = a + rd * best;
            n = (p - OnSegment(pa, pb, p)).normalized;
            t = best / len;
            return true;
        }

        static void SphereHit(Vector3 o, Vector3 rd, Vector3 c, float r, ref float best)
        {
            Vector3 oc = o - c;
            float b = Vector3.Dot(oc, rd), h = b * b - (Vector3.Dot(oc, oc) - r * r);
            if (h < 0f) return;
            float t = -b - Mathf.Sqrt(h);
            if (t >= 0f && t < best) best = t;
        }

        // Gap between a capsule and a collider (negative when overlapping) and the normal pointing to the capsule.
        internal static float Gap(Collider c, Vector3 pa, Vector3 pb, float r, out Vector3 n)
        {
            Vector3 q = c.Closest((pa + pb) * 0.5f), p = pa;
            for (int i = 0; i < 8; i++) { p = OnSegment(pa, pb, q); q = c.Closest(p); }
            Vector3 d = p - q;
            float m = d.magnitude;
            n = m > 1e-6f ? d / m : Vector3.zero;
            return m - r;
        }

        // Whether two shapes come within tol of each other (alternating closest points; both shapes are convex).
        static bool Near(Collider a, Collider b, float tol)
        {
            a.Bound(out Vector3 ca, out float ra);
            b.Bound(out Vector3 cb, out float rb);
            if ((ca - cb).magnitude > ra + rb + tol) return false;
            Vector3 p = cb;
            for (int i = 0; i < 16; i++)
            {
                Vector3 q = a.Closest(p);
                p = b.Closest(q);
                if ((q - p).sqrMagnitude <= tol * tol + 1e-8f) return true;
            }
            return false;
        }
    }
}
