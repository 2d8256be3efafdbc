// Stand-in for the engine's Transform and RectTransform: positions add up the parents' positions,
// with no rotation or scale; every object's transform is a RectTransform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform p)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
            position = world;
        }

        public void Rotate(Vector3 axis, float angle) => rotation = Quaternion.Euler(rotation.eulerAngles + Vector3.Normalize(axis) * angle);

        /// <summary>Turns about z so that the object's up points along the value.</summary>
        public Vector3 up
        {
            set => rotation = Quaternion.Euler(new Vector3(0, 0, (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI)));
        }
    }

    public class RectTransform : Transform
    {
    }
}
