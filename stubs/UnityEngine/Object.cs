// Stand-in for UnityEngine.Object: identity, destroyed-is-null, Destroy, Instantiate, FindObject(s)OfType.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal bool isAsset;
        string objName;
        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => objName;
        internal virtual void SetName(string v) => objName = v;
        public HideFlags hideFlags { get; set; }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !Dead(o);
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x ? this == x : o == null && Dead(this);
        public override int GetHashCode() => base.GetHashCode();
        internal Object Copy() => (Object)MemberwiseClone();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object o) => Engine.Destroy(o, 0f);
        public static void Destroy(Object o, float t) => Engine.Destroy(o, t);
        public static void DestroyObject(Object o) => Engine.Destroy(o, 0f);
        public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
        public static void DontDestroyOnLoad(Object o) { var g = Engine.Root(o); if (g != null) g.dontDestroy = true; }

        public static Object Instantiate(Object o) => Engine.Clone(o);
        public static T Instantiate<T>(T o) where T : Object => (T)Engine.Clone(o);
        public static Object Instantiate(Object o, Vector3 pos, Quaternion rot)
        {
            var c = Engine.Clone(o);
            var t = (c as GameObject)?.transform ?? (c as Component)?.transform;
            if (t != null) { t.position = pos; t.rotation = rot; }
            return c;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t) => FindAll(t).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindAll(typeof(T)).Cast<T>().ToArray();
        /// <summary>
        /// Only components on objects active in the scene are searched, so asking for GameObject
        /// finds nothing here, whereas Unity's FindObjectsOfType also returns active GameObjects.
        /// </summary>
        static IEnumerable<Component> FindAll(Type t) => Engine.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.Where(t.IsInstanceOfType));
    }

    public enum HideFlags { None = 0, HideInHierarchy = 1 }
}
