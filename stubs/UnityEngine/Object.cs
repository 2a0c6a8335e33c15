// Stand-in for Unity's object model, not the engine: objects, components, messages, Instantiate and
// Destroy, enough for the scripts in src/ to run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public class Object {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator == (Object _a, Object _b) {
            bool _aNull = _a is null || _a.destroyed, _bNull = _b is null || _b.destroyed;
            if (_aNull || _bNull) return _aNull == _bNull;
            return ReferenceEquals(_a, _b);
        }

        public static bool operator != (Object _a, Object _b) {
            return !(_a == _b);
        }

        public override bool Equals (object _other) {
            // Equals here is plain reference identity, so a destroyed object does not equal null
            // through it, unlike Unity, where Equals treats a destroyed object as null just as ==
            // does.
            return ReferenceEquals(this, _other);
        }

        public override int GetHashCode () {
            return base.GetHashCode();
        }

        public static T FindObjectOfType<T> () where T : Object {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T> () where T : Object {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public static T Instantiate<T> (T _original) where T : Object {
            Transform _source = Owner(_original).transform;
            return Instantiate(_original, _source.position, _source.rotation);
        }

        public static T Instantiate<T> (T _original, Vector3 _position, Quaternion _rotation) where T : Object {
            GameObject _source = Owner(_original);
            GameObject _copy = _source.Copy();
            _copy.name = _source.name + "(Clone)";
            _copy.transform.position = _position;
            _copy.transform.rotation = _rotation;
            Engine.Activate(_copy);
            if (_original is GameObject) return _copy as T;
            return (T)(Object)_copy.components[_source.components.IndexOf(_original as Component)];
        }

        public static void Destroy (Object _object) {
            Engine.destroyQueue.Add(_object);
        }

        private static GameObject Owner (Object _object) {
            return _object as GameObject ?? ((Component)_object).gameObject;
        }
    }

    public sealed class GameObject : Object {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        private bool active = true;

        public GameObject (string _name = "New Game Object") {
            name = _name;
            transform = AddComponent<Transform>();
            inScene = true;
            Engine.objects.Add(this);
        }

        public bool activeSelf {
            get { return active; }
        }

        public bool activeInHierarchy {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive (bool _value) {
            if (active == _value) return;
            active = _value;
            if (_value) Engine.Activate(this);
        }

        public T AddComponent<T> () where T : Component {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent (Type _type) {
            foreach (RequireComponent _require in _type.GetCustomAttributes(typeof(RequireComponent), true)) {
                if (GetComponent(_require.type) == null) AddComponent(_require.type);
            }
            Component _component = (Component)Activator.CreateInstance(_type);
            _component.gameObject = this;
            components.Add(_component);
            if (_component is MonoBehaviour _behaviour && Engine.playing && inScene && activeInHierarchy) Engine.Awaken(_behaviour);
            return _component;
        }

        public T GetComponent<T> () {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T> () {
            return transform.GetComponentInChildren<T>();
        }

        public Component GetComponent (Type _type) {
            return components.FirstOrDefault(c => _type.IsInstanceOfType(c));
        }

        public void SendMessage (string _method, object _value = null) {
            foreach (MonoBehaviour _behaviour in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(_behaviour, _method, _value);
        }

        public static GameObject Find (string _name) {
            // Only an exact name match counts here, unlike Unity, which also accepts a path with
            // slashes to look down a hierarchy.
            return Engine.objects.FirstOrDefault(g => g.name == _name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag (string _tag) {
            return Engine.objects.FirstOrDefault(g => g.tag == _tag && g.activeInHierarchy);
        }

        // This object and its descendants, depth first; inactive branches only when asked for.
        internal IEnumerable<GameObject> Hierarchy (bool _includeInactive) {
            if (!_includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform _child in transform.children.ToArray()) {
                foreach (GameObject _object in _child.gameObject.Hierarchy(_includeInactive)) yield return _object;
            }
        }

        internal GameObject Copy () {
            GameObject _copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            _copy.transform.localPosition = transform.localPosition;
            _copy.transform.localRotation = transform.localRotation;
            foreach (Component _component in components) {
                if (!(_component is Transform)) _copy.components.Add(_component.CopyTo(_copy));
            }
            foreach (Transform _child in transform.children) {
                _child.gameObject.Copy().transform.SetParent(_copy.transform, false);
            }
            return _copy;
        }
    }

    public class Component : Object {
        public GameObject gameObject;

        public Transform transform {
            get { return gameObject.transform; }
        }

        public T GetComponent<T> () {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T> () {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T> (bool _includeInactive = false) {
            return gameObject.Hierarchy(_includeInactive).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        public T GetComponentInParent<T> () {
            // Inactive ancestors are searched too, unlike Unity, whose GetComponentInParent skips
            // inactive objects by default.
            for (Transform _t = transform; !(_t is null); _t = _t.parent) {
                T _found = _t.GetComponent<T>();
                if (_found != null) return _found;
            }
            return default(T);
        }

        // Fields are copied as they are; only the owner changes.
        internal virtual Component CopyTo (GameObject _owner) {
            // Unlike Unity's Instantiate, references to objects inside the copied hierarchy keep
            // pointing at the originals instead of being redirected to their copies.
            Component _copy = (Component)MemberwiseClone();
            _copy.gameObject = _owner;
            return _copy;
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, started;

        public static void print (object _message) {
            Debug.Log(_message);
        }

        internal override Component CopyTo (GameObject _owner) {
            MonoBehaviour _copy = (MonoBehaviour)base.CopyTo(_owner);
            _copy.awoken = _copy.started = false;
            return _copy;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public readonly Type type;

        public RequireComponent (Type _type) {
            type = _type;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
