// Stand-in for Unity's Transform: a pose kept relative to the parent, so a child follows its parent.
using System.Collections.Generic;

namespace UnityEngine {

    public class Transform : Component {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position {
            // The parent's scale is not applied here, unlike Unity, where position also goes
            // through it.
            get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation {
            get { return parent is null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward {
            get { return rotation * Vector3.forward; }
        }

        public void SetParent (Transform _parent, bool _worldPositionStays = true) {
            Vector3 _position = position;
            Quaternion _rotation = rotation;
            if (!(parent is null)) parent.children.Remove(this);
            parent = _parent;
            if (!(_parent is null)) _parent.children.Add(this);
            if (!_worldPositionStays) return;
            position = _position;
            rotation = _rotation;
        }

        public void LookAt (Transform _target) {
            rotation = Quaternion.LookRotation(_target.position - position);
        }

        public void SetAsLastSibling () {
            if (parent is null) return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }
    }
}
