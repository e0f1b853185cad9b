// Stand-in for the Unity engine (not Unity's code): transforms (world position = parent position + local) and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPos, localEuler, scale = Vector3.one;

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 position
        {
            // World position adds the parent's position only and ignores its rotation and scale,
            // which Unity applies to the local position; eulerAngles below likewise adds angles
            // instead of composing rotations.
            get => parentT == null ? localPos : parentT.position + localPos;
            set => localPos = parentT == null ? value : value - parentT.position;
        }
        public Vector3 localScale { get => scale; set => scale = value; }
        public Vector3 lossyScale => parentT == null ? scale : Vector3.Scale(parentT.lossyScale, scale);
        public Vector3 eulerAngles
        {
            get => parentT == null ? localEuler : parentT.eulerAngles + localEuler;
            set => localEuler = parentT == null ? value : value - parentT.eulerAngles;
        }
        public Quaternion rotation { get => Quaternion.Euler(eulerAngles); set => eulerAngles = value.euler; }
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public void Translate(Vector3 move, Space space = Space.Self) => localPos += space == Space.Self ? rotation * move : move;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent) => SetParent(newParent, true);
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (newParent == parentT) return;
            Vector3 world = position, worldEuler = eulerAngles;
            bool before = owner.activeInHierarchy;
            parentT?.children.Remove(this);
            parentT = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) { position = world; eulerAngles = worldEuler; }
            Engine.Reparented(owner, before);
        }

        internal void CopyFrom(Transform t)
        {
            localPos = t.localPos; localEuler = t.localEuler; scale = t.scale;
            parentT = t.parentT;
            if (parentT != null) parentT.children[parentT.children.IndexOf(t)] = this;
            children.AddRange(t.children);
            foreach (Transform c in children) c.parentT = this;
        }
    }

    public enum Space { World, Self }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPos; set => localPos = new Vector3(value.x, value.y, localPos.z); }
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);
    }
}
