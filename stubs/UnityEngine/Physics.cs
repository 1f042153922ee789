// Stand-in for Unity's Physics (not Unity): boxes only; rays, sphere checks, trigger messages,
// sensors and nav agents each physics step. No rigid-body dynamics.
using System;
using System.Collections.Generic;
using UnityEngine.AI;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly Dictionary<(int, int), (Collider, Collider)> touching = new Dictionary<(int, int), (Collider, Collider)>();

        internal static List<Collider> Colliders() => Engine.Components<Collider>().FindAll(c => c.enabled && !c.destroyed);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (Collider c in Colliders())
            {
                if (c.gameObject.layer == 2 || !Enters(ray, c, out float distance, out Vector3 normal) || distance > nearest) continue;
                nearest = distance;
                hitInfo = new RaycastHit { collider = c, distance = distance, point = ray.origin + ray.direction * distance, normal = normal };
            }
            return !(hitInfo.collider is null);
        }

        static bool Enters(Ray ray, Collider c, out float distance, out Vector3 normal)
        {
            Vector3 min = c.Min, max = c.Max;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = -1;
            normal = Vector3.zero;
            distance = 0;
            for (int i = 0; i < 3; i++)
            {
                float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
                float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi) return false;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > enter)
                {
                    enter = t1;
                    axis = i;
                    normal = new Vector3(i == 0 ? -Math.Sign(d) : 0, i == 1 ? -Math.Sign(d) : 0, i == 2 ? -Math.Sign(d) : 0);
                }
                exit = Math.Min(exit, t2);
            }
            distance = enter;
            return axis >= 0 && enter > 0 && enter <= exit;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            foreach (Collider c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger && queryTriggerInteraction == QueryTriggerInteraction.Ignore) continue;
                Vector3 min = c.Min, max = c.Max;
                var closest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
                if (Vector3.Distance(closest, position) <= radius) return true;
            }
            return false;
        }

        static bool HasBody(Collider c) => !(c.GetComponentInParent<Rigidbody>() is null) || !(c.GetComponentInParent<CharacterController>() is null);

        internal static void Step()
        {
            List<Collider> all = Colliders();
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            foreach (Collider trigger in all)
            {
                if (!trigger.isTrigger) continue;
                foreach (Collider other in all)
                {
                    if (other.gameObject == trigger.gameObject || other.isTrigger && other.id < trigger.id) continue;
                    if (trigger.Overlaps(other) && (HasBody(trigger) || HasBody(other))) now[(trigger.id, other.id)] = (trigger, other);
                }
            }
            foreach (var pair in now) Message(pair.Value, touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching)
                if (!now.ContainsKey(pair.Key) && pair.Value.Item1 && pair.Value.Item2) Message(pair.Value, "OnTriggerExit");
            touching.Clear();
            foreach (var pair in now) touching[pair.Key] = pair.Value;
            foreach (SensorToolkit.TriggerSensor sensor in Engine.Components<SensorToolkit.TriggerSensor>())
                if (sensor.enabled && !sensor.destroyed) sensor.Sense(all);
            foreach (NavMeshAgent agent in Engine.Components<NavMeshAgent>())
                if (agent.enabled && !agent.destroyed) agent.Step();
        }

        static void Message((Collider, Collider) pair, string message)
        {
            // Only the two colliders' own GameObjects get the message here; Unity also sends
            // trigger messages to the GameObject of the attached Rigidbody when that is a parent
            // of the collider.
            pair.Item1.gameObject.SendMessage(message, pair.Item2);
            pair.Item2.gameObject.SendMessage(message, pair.Item1);
        }
    }
}
