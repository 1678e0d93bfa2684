// Stand-in for Unity's Transform - not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only Self is declared in this stub, while Unity also has World = 0; here that value is
    /// reachable only as default(Space) or a cast, and Rotate then turns the object about world
    /// axes.
    /// </summary>
    public enum Space { Self = 1 }

    public class Transform : Component
    {
        internal Transform parentField;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPos = Vector3.zero, localScl = Vector3.one;
        Quaternion localRot = Quaternion.identity;

        internal Transform() { }

        public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
        public Vector3 localScale { get { return localScl; } set { localScl = value; } }
        public Vector3 localEulerAngles { get { return localRot.eulerAngles; } set { localRot = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { return parentField is null ? localPos : parentField.TransformPoint(localPos); }
            set { localPos = parentField is null ? value : parentField.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentField is null ? localRot : parentField.rotation * localRot; }
            set { localRot = parentField is null ? value : Quaternion.Inverse(parentField.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        // Scales multiplied up the hierarchy (rotation ignored).
        public Vector3 lossyScale { get { return parentField is null ? localScl : Vector3.Scale(parentField.lossyScale, localScl); } }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPos + localRot * Vector3.Scale(localScl, p);
            return parentField is null ? v : parentField.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = parentField is null ? p : parentField.InverseTransformPoint(p);
            v = Quaternion.Inverse(localRot) * (v - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }
        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRot = localRot * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

        public Transform parent { get { return parentField; } set { SetParent(value, true); } }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentField)) return;
            Vector3 pos = position, scl = lossyScale;
            Quaternion rot = rotation;
            bool was = go.activeInHierarchy;
            if (!(parentField is null)) parentField.children.Remove(this);
            parentField = p;
            if (!(p is null)) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = p is null ? Vector3.one : p.lossyScale;
                localScl = new Vector3(Div(scl.x, ps.x), Div(scl.y, ps.y), Div(scl.z, ps.z));
            }
            if (was != go.activeInHierarchy) EngineHost.ActiveChanged(go, !was);
        }

        // A direct child by name, or a path "a/b" through children.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.children.Find(c => !c.destroyed && c.go.objName == part);
                if (t is null) return null;
            }
            return t;
        }
    }
}
