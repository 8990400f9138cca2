// Stand-in for UnityEngine.Transform: parent/child hierarchy with real position, rotation and scale arithmetic.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform pt;
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get => pt; set => SetParent(value, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            pt?.children.Remove(this);
            pt = p;
            p?.children.Add(this);
            if (worldPositionStays)
            {
                localPosition = p == null ? pos : p.InverseTransformPoint(pos);
                localRotation = p == null ? rot : Quaternion.Inverse(p.rotation) * rot;
                var ps = p == null ? Vector3.one : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.ActiveChanged(gameObject, was);
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public Transform root => pt == null ? this : pt.root;
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public Transform Find(string path)
        {
            var t = this;
            foreach (var n in path.Split('/'))
                if ((t = t.children.FirstOrDefault(c => c.name == n)) == null) return null;
            return t;
        }
        public Transform FindChild(string path) => Find(path);

        public Vector3 position
        {
            get => pt == null ? localPosition : pt.TransformPoint(localPosition);
            set => localPosition = pt == null ? value : pt.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => pt == null ? localRotation : pt.rotation * localRotation;
            set => localRotation = pt == null ? value : Quaternion.Inverse(pt.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 lossyScale
        {
            get { var s = localScale; var p = pt == null ? Vector3.one : pt.lossyScale; return new Vector3(s.x * p.x, s.y * p.y, s.z * p.z); }
        }
        public Vector3 forward
        {
            get => rotation * Vector3.forward;
            set => rotation = Quaternion.LookRotation(value);
        }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p)
        {
            var s = localScale;
            var v = localPosition + localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
            return pt == null ? v : pt.TransformPoint(v);
        }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var q = pt == null ? p : pt.InverseTransformPoint(p);
            var v = Quaternion.Inverse(localRotation) * (q - localPosition);
            var s = localScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        public Matrix4x4 localToWorldMatrix => new Matrix4x4(this, false);
        public Matrix4x4 worldToLocalMatrix => new Matrix4x4(this, true);

        public void Rotate(Vector3 euler, Space space = Space.Self)
        {
            var q = Quaternion.Euler(euler);
            if (space == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 target)
        {
            var d = target - position;
            if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
        }
    }

    // the transform's point mapping (or its inverse) in place of the 4x4 numbers
    public struct Matrix4x4
    {
        readonly Transform t;
        readonly bool inverse;
        internal Matrix4x4(Transform t, bool inverse) { this.t = t; this.inverse = inverse; }
        /// <summary>
        /// The transform is read at call time, so a matrix kept from before a move gives the moved
        /// result, unlike Unity's Matrix4x4, which holds the values from the moment it was taken.
        /// </summary>
        public Vector3 MultiplyPoint(Vector3 p) => inverse ? t.InverseTransformPoint(p) : t.TransformPoint(p);
        public Vector3 MultiplyPoint3x4(Vector3 p) => MultiplyPoint(p);
    }
}
