// Stand-in for the Unity engine's Transform: a parent chain with position, scale and a rotation
// about z, enough for a 2D scene.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal float angle;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent => parentTransform;

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.Point(localPosition); }
            set { localPosition = parent == null ? value : parent.InversePoint(value); }
        }

        public Quaternion rotation
        {
            get { return new Quaternion(WorldAngle); }
            set { angle = value.z - (parent == null ? 0 : parent.WorldAngle); }
        }

        internal float WorldAngle => angle + (parent == null ? 0 : parent.WorldAngle);
        internal float LossyScale => localScale.x * (parent == null ? 1 : parent.LossyScale);

        Vector3 Point(Vector3 p)
        {
            var local = localPosition + Vector3.RotateZ(new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z), angle);
            return parent == null ? local : parent.Point(local);
        }

        Vector3 InversePoint(Vector3 p)
        {
            var local = Vector3.RotateZ((parent == null ? p : parent.InversePoint(p)) - localPosition, -angle);
            return new Vector3(local.x / localScale.x, local.y / localScale.y, local.z / localScale.z);
        }

        /// <summary>
        /// Only the z angle is applied here; Unity also applies the x and y Euler angles.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            angle += eulers.z;
        }

        public void Translate(Vector3 translation)
        {
            position = position + Vector3.RotateZ(translation, WorldAngle);
        }

        /// <summary>
        /// Keeps the world position, rotation and scale, as the engine does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            var worldPosition = position;
            var worldAngle = WorldAngle;
            var worldScale = LossyScale;
            if (parent == null)
            {
                Host.roots.Remove(gameObject);
            }
            else
            {
                parent.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent == null)
            {
                Host.roots.Add(gameObject);
            }
            else
            {
                newParent.children.Add(this);
            }
            position = worldPosition;
            angle = worldAngle - (newParent == null ? 0 : newParent.WorldAngle);
            // World scale is kept by the x factor alone, so with parents whose x and y scales
            // differ, y is not kept as Unity keeps it.
            localScale = localScale * (worldScale / LossyScale);
        }
    }
}
