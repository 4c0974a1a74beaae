// A plain stand-in for Unity's engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddRelativeForce(float x, float y, float z) { velocity += transform.rotation * new Vector3(x, y, z) * Time.deltaTime; }
    }

    public class Collider : Behaviour
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Step()
        {
            foreach (var r in Application.objects.Select(o => o.rigidbody).Where(r => r != null))
            {
                r.velocity += gravity * Time.deltaTime;
                r.transform.position += r.velocity * Time.deltaTime;
            }
            // Boxes stay axis-aligned and ignore rotation and scale, unlike Unity's box colliders.
            var colliders = Application.objects.Select(o => o.collider).Where(c => c != null && c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position, overlap = new Vector3(), point = new Vector3();
                    for (int k = 0; k < 3; k++)
                    {
                        float low = Math.Max(pa[k] - a.size[k] / 2, pb[k] - b.size[k] / 2);
                        float high = Math.Min(pa[k] + a.size[k] / 2, pb[k] + b.size[k] / 2);
                        overlap[k] = high - low;
                        point[k] = (low + high) / 2;
                    }
                    if (!(overlap.x > 0 && overlap.y > 0 && overlap.z > 0)) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        // Only OnTriggerStay is sent, every frame of overlap; Unity also sends
                        // OnTriggerEnter and OnTriggerExit.
                        Application.Send(a.gameObject, "OnTriggerStay", b);
                        Application.Send(b.gameObject, "OnTriggerStay", a);
                        continue;
                    }
                    now.Add((a, b));
                    Separate(a, b);
                    Separate(b, a);
                    if (touching.Contains((a, b))) continue;
                    var contacts = new[] { new ContactPoint { point = point } };
                    // Sent even when neither object has a Rigidbody, while Unity needs one on at
                    // least one side.
                    Application.Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject, contacts = contacts });
                    Application.Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject, contacts = contacts });
                }
            touching = now;
        }

        static void Separate(Collider a, Collider b)
        {
            var r = a.rigidbody;
            if (r == null) return;
            var depth = new Vector3();
            int k = 0;
            for (int i = 0; i < 3; i++)
            {
                depth[i] = (a.size[i] + b.size[i]) / 2 + Math.Sign(r.velocity[i]) * (a.transform.position[i] - b.transform.position[i]);
                if (depth[i] / Math.Abs(r.velocity[i]) < depth[k] / Math.Abs(r.velocity[k])) k = i;
            }
            var p = r.transform.position;
            p[k] -= Math.Sign(r.velocity[k]) * depth[k];
            r.transform.position = p;
            r.velocity[k] = 0;
        }
    }
}
