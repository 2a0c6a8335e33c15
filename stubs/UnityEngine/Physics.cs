// Stand-in for Unity's physics, kept plain: box colliders without rotation, bodies that fall to a
// floor at y = 0, and trigger messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

    public enum ForceMode { Force, Impulse }

    // A box of the host's size around its transform.
    public class Collider : Component {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        internal bool Live {
            get { return enabled && gameObject.activeInHierarchy; }
        }

        internal float DistanceTo (Vector3 _point) {
            Vector3 _d = _point - transform.position;
            return new Vector3(Outside(_d.x, size.x), Outside(_d.y, size.y), Outside(_d.z, size.z)).magnitude;
        }

        internal bool Overlaps (Collider _other) {
            Vector3 _d = _other.transform.position - transform.position;
            return Math.Abs(_d.x) * 2f <= size.x + _other.size.x && Math.Abs(_d.y) * 2f <= size.y + _other.size.y
                && Math.Abs(_d.z) * 2f <= size.z + _other.size.z;
        }

        private static float Outside (float _offset, float _size) {
            return Math.Max(Math.Abs(_offset) - _size / 2f, 0f);
        }
    }

    public class Rigidbody : Component {
        public Vector3 velocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool useGravity = true;

        public void AddForce (Vector3 _force, ForceMode _mode = ForceMode.Force) {
            // Only Force and Impulse exist here, while Unity also offers Acceleration and
            // VelocityChange.
            velocity += _force / mass * (_mode == ForceMode.Impulse ? 1f : Time.deltaTime);
        }

        public void AddForce (float _x, float _y, float _z) {
            AddForce(new Vector3(_x, _y, _z));
        }
    }

    public static class Physics {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static Collider[] OverlapSphere (Vector3 _position, float _radius, int _layerMask) {
            return Object.FindObjectsOfType<Collider>()
                .Where(c => c.enabled && (_layerMask & 1 << c.gameObject.layer) != 0 && c.DistanceTo(_position) <= _radius).ToArray();
        }

        internal static void Step () {
            foreach (Rigidbody _body in Object.FindObjectsOfType<Rigidbody>()) {
                if (_body.isKinematic) continue;
                // Gravity is fixed at 9.81 straight down here, while Unity takes it from
                // Physics.gravity.
                if (_body.useGravity) _body.velocity.y -= 9.81f * Time.deltaTime;
                Vector3 _position = _body.transform.position + _body.velocity * Time.deltaTime;
                if (_position.y < 0f) {
                    _position.y = 0f;
                    _body.velocity = Vector3.zero;
                }
                _body.transform.position = _position;
            }
            // Each pair is checked when the loop reaches it, so a message that moves an object away
            // keeps its later pairs from firing.
            Collider[] _colliders = Object.FindObjectsOfType<Collider>();
            // Pairs fire with no Rigidbody on either side, unlike Unity, which needs one. No
            // OnTriggerStay or OnTriggerExit is ever sent, and two overlapping triggers each get
            // OnTriggerEnter twice, once from each ordered pair.
            foreach (Collider _trigger in _colliders.Where(c => c.isTrigger)) {
                foreach (Collider _other in _colliders) {
                    if (_other.gameObject == _trigger.gameObject) continue;
                    if (!(_trigger.Live && _other.Live && _trigger.Overlaps(_other))) touching.Remove((_trigger, _other));
                    else if (touching.Add((_trigger, _other))) {
                        _trigger.gameObject.SendMessage("OnTriggerEnter", _other);
                        _other.gameObject.SendMessage("OnTriggerEnter", _trigger);
                    }
                }
            }
        }
    }
}
