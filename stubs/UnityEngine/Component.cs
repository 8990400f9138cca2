// Stand-in for UnityEngine.GameObject, Component, Behaviour and MonoBehaviour (headless, single-threaded).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool dontDestroy, active = true;
        public Transform transform { get; }
        public GameObject gameObject => this;
        public Renderer renderer => GetComponent<Renderer>();
        public Camera camera => GetComponent<Camera>();
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Engine.Attach(this, transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => Engine.SetActive(this, value);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t) => Engine.Add(this, t, null);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => components.FirstOrDefault(t.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent<T>() is T c && c != null) return c;
            return default;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (var t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.activeInHierarchy) list.AddRange(t.gameObject.components.OfType<T>());
            return list.ToArray();
        }

        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var c in transform.children.ToArray())
                foreach (var g in c.gameObject.Tree(includeInactive)) yield return g;
        }

        public void SendMessage(string method, object arg = null, SendMessageOptions opt = SendMessageOptions.RequireReceiver) => Engine.Send(this, method, arg, opt);
        public void SendMessage(string method, SendMessageOptions opt) => Engine.Send(this, method, null, opt);

        public static GameObject Find(string path) => Engine.Find(path);
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public Renderer renderer => go.renderer;
        public Camera camera => go.camera;
        public Animation animation => go.animation;
        public Collider collider => go.collider;
        internal override string GetName() => go?.name;
        internal override void SetName(string v) => go.name = v;

        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(string type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool on = true, lit;
        public bool enabled { get => on; set => Engine.SetEnabled(this, value); }
        public bool isActiveAndEnabled => on && go != null && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine co) => Engine.coroutines.Remove(co);
        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

        /// <summary>
        /// A method name that the script lacks is called silently as nothing when the timer fires
        /// (Engine.Call returns null), where Unity logs an error that the method couldn't be
        /// called.
        /// </summary>
        public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.Timer { owner = this, method = method, at = Time.time + time, repeat = -1 });
        public void InvokeRepeating(string method, float time, float rate) => Engine.invokes.Add(new Engine.Timer { owner = this, method = method, at = Time.time + time, repeat = rate });
        public void CancelInvoke() => Engine.invokes.RemoveAll(t => t.owner == this);
        public void CancelInvoke(string method) => Engine.invokes.RemoveAll(t => t.owner == this && t.method == method);
        public bool IsInvoking(string method) => Engine.invokes.Any(t => t.owner == this && t.method == method);
    }
}
