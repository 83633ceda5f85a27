// Stand-in for the Unity engine's physics: not the engine; enough for the game's scripts to run here.
// Colliders are world-axis boxes; each fixed step lets bodies fall, then sends trigger and collision messages;
// raycasts hit those boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Collider : Component
{
    public bool isTrigger;
    public bool enabled { get; set; } = true;

    internal bool Valid => !destroyed && enabled && owner.activeInHierarchy;

    // World-axis bounds: centred at the transformed centre, half extents scaled by the object's world scale.
    internal virtual void GetBounds(out Vector3 min, out Vector3 max) => min = max = owner.trs.position;

    internal void Box(Vector3 center, Vector3 half, out Vector3 min, out Vector3 max)
    {
        Vector3 c = owner.trs.TransformPoint(center);
        min = c - half;
        max = c + half;
    }

    // The Rigidbody on the object or its nearest parent that has one.
    internal Rigidbody Body()
    {
        for (Transform t = owner.trs; t != null; t = t.parentT)
            if (t.owner.GetComponent<Rigidbody>() is Rigidbody body) return body;
        return null;
    }
}

public class BoxCollider : Collider
{
    public Vector3 center;
    public Vector3 size = Vector3.one;

    internal override void GetBounds(out Vector3 min, out Vector3 max)
    {
        Vector3 s = owner.trs.lossyScale;
        Box(center, new Vector3(Math.Abs(s.x) * size.x, Math.Abs(s.y) * size.y, Math.Abs(s.z) * size.z) * 0.5f, out min, out max);
    }
}

public class Rigidbody : Component
{
    public bool isKinematic;
    public Vector3 velocity, angularVelocity;
}

public class Collision
{
    public Collider collider { get; internal set; }
    public Vector3 relativeVelocity { get; internal set; }
    public GameObject gameObject => collider.gameObject;
    public Transform transform => collider.transform;
}

public struct RaycastHit
{
    public Vector3 point, normal;
    public float distance;
    public Collider collider;
    public Transform transform => collider?.transform;
}

public static class Physics
{
    // Pairs of colliders that overlapped at the last step, the lower id first.
    static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

    internal static void Reset() => touching.Clear();

    static List<Collider> ValidColliders() =>
        Engine.objects.Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(go => go.components.OfType<Collider>()).Where(c => c.Valid).ToList();

    internal static void Step(float dt)
    {
        List<Collider> solid = ValidColliders().Where(c => !c.isTrigger).ToList();
        foreach (Rigidbody body in Engine.objects.Where(go => !go.destroyed && go.activeInHierarchy).SelectMany(go => go.components.OfType<Rigidbody>()))
            if (!body.isKinematic) Fall(body, dt, solid);

        List<Collider> all = ValidColliders();
        int n = all.Count;
        Vector3[] min = new Vector3[n], max = new Vector3[n];
        Rigidbody[] bodies = new Rigidbody[n];
        for (int i = 0; i < n; i++)
        {
            all[i].GetBounds(out min[i], out max[i]);
            bodies[i] = all[i].Body();
        }
        HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
        List<(Collider a, Collider b)> entered = new List<(Collider, Collider)>();
        for (int i = 0; i < n; i++)
            for (int j = i + 1; j < n; j++)
            {
                Collider a = all[i], b = all[j];
                bool sameBody = bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]);
                if (ReferenceEquals(a.owner, b.owner) || sameBody || !Overlap(min[i], max[i], min[j], max[j])) continue;
                (Collider, Collider) pair = a.id < b.id ? (a, b) : (b, a);
                now.Add(pair);
                if (!touching.Contains(pair)) entered.Add(pair);
            }
        // A pair that stopped overlapping gets an exit; one that became invalid is dropped silently.
        List<(Collider a, Collider b)> exited = touching
            .Where(p => !now.Contains(p) && p.Item1.Valid && p.Item2.Valid && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList();
        touching = now;

        foreach ((Collider a, Collider b) in exited) SendPair(a, b, "OnTriggerExit", b, a);
        foreach ((Collider a, Collider b) in entered)
        {
            if (a.isTrigger || b.isTrigger)
            {
                SendPair(a, b, "OnTriggerEnter", b, a);
                continue;
            }
            Rigidbody ra = a.Body(), rb = b.Body();
            if (ra == null && rb == null) continue;
            Vector3 va = ra == null ? Vector3.zero : ra.velocity, vb = rb == null ? Vector3.zero : rb.velocity;
            SendPair(a, b, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = vb - va }, new Collision { collider = a, relativeVelocity = va - vb });
        }
        // A collider that a message switched off (or destroyed) loses its contacts: switched on again, it enters anew.
        touching.RemoveWhere(p => !p.Item1.Valid || !p.Item2.Valid);
    }

    // Gravity, plainly: the body gains downward speed and moves by its velocity; where its solid colliders then overlap
    // solid colliders not its own, it is set on top of the highest and stops falling. No bounce, no sideways push.
    static void Fall(Rigidbody body, float dt, List<Collider> solid)
    {
        body.velocity += Vector3.down * (9.81f * dt);
        body.owner.trs.position += body.velocity * dt;
        float lift = float.NegativeInfinity;
        foreach (Collider own in solid.Where(c => ReferenceEquals(c.Body(), body)))
        {
            own.GetBounds(out Vector3 min, out Vector3 max);
            foreach (Collider other in solid.Where(c => !ReferenceEquals(c.Body(), body)))
            {
                other.GetBounds(out Vector3 otherMin, out Vector3 otherMax);
                if (Overlap(min, max, otherMin, otherMax)) lift = Math.Max(lift, otherMax.y - min.y);
            }
        }
        if (float.IsNegativeInfinity(lift)) return;
        body.owner.trs.position += Vector3.up * lift;
        body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
    }

    static void SendPair(Collider a, Collider b, string message, object toA, object toB)
    {
        Engine.SendToAll(a.owner, message, toA, true);
        Engine.SendToAll(b.owner, message, toB, true);
    }

    static bool Overlap(Vector3 minA, Vector3 maxA, Vector3 minB, Vector3 maxB) =>
        minA.x <= maxB.x && minB.x <= maxA.x && minA.y <= maxB.y && minB.y <= maxA.y && minA.z <= maxB.z && minB.z <= maxA.z;

    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
        Raycast(origin, direction, out hitInfo, float.PositiveInfinity);

    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

    // The nearest collider bounds along the ray (triggers too), leaving out colliders that hold the origin.
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default(RaycastHit);
        Vector3 dir = direction.normalized;
        bool found = false;
        if (dir.sqrMagnitude == 0f) return false;
        foreach (Collider c in ValidColliders())
        {
            c.GetBounds(out Vector3 min, out Vector3 max);
            if (Overlap(origin, origin, min, max) || !Slab(origin, dir, min, max, out float t, out Vector3 normal)) continue;
            if (found ? t >= hitInfo.distance : t > maxDistance) continue;
            hitInfo = new RaycastHit { point = origin + dir * t, normal = normal, distance = t, collider = c };
            found = true;
        }
        return found;
    }

    // Where the ray enters the box, and the normal of the face it enters by.
    static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tNear, out Vector3 normal)
    {
        float tFar = float.PositiveInfinity;
        int axis = -1;
        tNear = float.NegativeInfinity;
        normal = Vector3.zero;
        for (int i = 0; i < 3; i++)
        {
            if (Math.Abs(d[i]) < 1e-9f)
            {
                if (o[i] < min[i] || o[i] > max[i]) return false;
                continue;
            }
            float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
            if (t1 > t2) (t1, t2) = (t2, t1);
            if (t1 > tNear) (tNear, axis) = (t1, i);
            tFar = Math.Min(tFar, t2);
        }
        if (axis < 0 || tNear > tFar || tNear < 0f) return false;
        normal[axis] = d[axis] > 0f ? -1f : 1f;
        return true;
    }
}
