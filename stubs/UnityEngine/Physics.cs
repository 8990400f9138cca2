// Stand-in for UnityEngine's physics, layers, navigation and Android bridge: a ray hits what the pointer is on, no navmesh, no Java.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
    }

    // No geometry: the code casts its rays from the pointer, and a ray hits the collider that the host's tap put the pointer on
    // (while it is there, on and in the layer mask).
    public static class Physics
    {
        internal static Collider pointed;
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.PositiveInfinity, ~(1 << 2));
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            bool on = pointed != null && pointed.enabled && pointed.gameObject.activeInHierarchy && (layerMask & 1 << pointed.gameObject.layer) != 0;
            hit = on ? new RaycastHit { collider = pointed, point = pointed.bounds.center, distance = Vector3.Distance(ray.origin, pointed.bounds.center) } : default;
            return on;
        }
    }

    public static class LayerMask
    {
        // Unity's built-in layers; the project's own layer names take the free user slots in the order first asked.
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static int NameToLayer(string name)
        {
            int i = names.IndexOf(name);
            if (i < 0 && names.Count < 32 && name != "") { names.Add(name); i = names.Count - 1; }
            return i;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; set; }
        public float distance { get; set; }
    }

    // No navmesh: the agent stands at its destination as soon as it is given one.
    public class NavMeshAgent : Behaviour
    {
        Vector3 dest;
        public float radius { get; set; } = 0.5f;
        public Vector3 destination { get => dest; set { dest = value; transform.position = value; } }
        public void Stop() { }
        public void Resume() { }
        public bool Raycast(Vector3 target, out NavMeshHit hit)
        {
            hit = new NavMeshHit { position = target, distance = Vector3.Distance(transform.position, target) };
            return false;
        }
    }

    // No Java here: a static object (the activity) is a stand-in that only logs the calls made on it.
    public class AndroidJavaObject
    {
        public T GetStatic<T>(string field) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default;
        public void Call(string method, params object[] args) => Debug.Log("Java " + method + "(" + string.Join(", ", args) + ")");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
