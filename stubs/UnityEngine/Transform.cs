// Stand-in for Unity's Transform and RectTransform: a tree of objects with local and world position and scale.
// Rotation is kept as Euler angles and only turns `up` (the scripts rotate about z); it does not move children.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum Space { World, Self }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 position3 = Vector3.zero;
        private Vector3 scale3 = Vector3.one;
        private Vector3 euler = Vector3.zero;
        // Counts the changes of this transform's place, so that what is worked out from it can be kept.
        internal int stamp;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 localPosition { get { return position3; } set { position3 = value; stamp++; } }
        public Vector3 localScale { get { return scale3; } set { scale3 = value; stamp++; } }

        public Vector3 localEulerAngles
        {
            get { return new Vector3(Normalize(euler.x), Normalize(euler.y), Normalize(euler.z)); }
            set { euler = value; }
        }

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? scale3 : Vector3.Scale(parentTransform.lossyScale, scale3); }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? position3 : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, position3); }
            set { localPosition = parentTransform == null ? value : ToLocal(value - parentTransform.position, parentTransform.lossyScale, position3); }
        }

        private float WorldAngle { get { return euler.z + (parentTransform == null ? 0 : parentTransform.WorldAngle); } }

        /// <summary>
        /// This property can only be read here. In Unity, up can also be set, which turns the
        /// object.
        /// </summary>
        public Vector3 up
        {
            get
            {
                double radians = WorldAngle * System.Math.PI / 180;
                return new Vector3((float)-System.Math.Sin(radians), (float)System.Math.Cos(radians), 0);
            }
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            // relativeTo is ignored, so the move is always along the world axes. In Unity,
            // Space.Self moves the object along its own rotated axes.
            position = position + translation;
        }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Vector3 worldScale = lossyScale;
            float worldAngle = WorldAngle;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            stamp++;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            if (worldPositionStays)
            {
                Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
                position = worldPosition;
                scale3 = ToLocal(worldScale, parentScale, scale3);
                euler.z = worldAngle - (newParent == null ? 0 : newParent.WorldAngle);
            }
            Engine.Refresh(go);
        }

        // The parent's link alone, for building a copy or a prefab.
        internal void Link(Transform newParent)
        {
            parentTransform = newParent;
            stamp++;
            newParent.children.Add(this);
        }

        internal void Unlink()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
                parentTransform = null;
                stamp++;
            }
        }

        internal void CopyLocal(Transform from)
        {
            position3 = from.position3;
            scale3 = from.scale3;
            euler = from.euler;
            stamp++;
        }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in current.children)
                {
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                current = next;
            }
            return current;
        }

        public Transform FindChild(string path) { return Find(path); }

        private static float Normalize(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }

        // Divides by the parent's scale; an axis the parent squashes to zero keeps its old value.
        private static Vector3 ToLocal(Vector3 world, Vector3 scale, Vector3 old)
        {
            return new Vector3(scale.x != 0 ? world.x / scale.x : old.x,
                               scale.y != 0 ? world.y / scale.y : old.y,
                               scale.z != 0 ? world.z / scale.z : old.z);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}
