// Stand-in for Unity's NavMeshAgent with no mesh: it plans a straight line on the ground and moves
// nothing itself.
namespace UnityEngine {

    public class NavMeshAgent : Behaviour {
        public float speed = 3.5f;
        public float stoppingDistance;
        public bool updatePosition = true;
        public bool updateRotation = true;

        private Vector3 destination;
        private bool stopped;

        public float remainingDistance {
            get { return Ground().magnitude; }
        }

        public Vector3 desiredVelocity {
            get { return stopped || remainingDistance <= stoppingDistance ? Vector3.zero : Ground().normalized * speed; }
        }

        /// <summary>
        /// SetDestination always returns true in this stub, unlike Unity, which returns false when
        /// the destination request fails.
        /// </summary>
        public bool SetDestination (Vector3 _target) {
            destination = _target;
            return true;
        }

        public void Stop () {
            stopped = true;
        }

        public void Resume () {
            stopped = false;
        }

        private Vector3 Ground () {
            Vector3 _way = destination - transform.position;
            _way.y = 0f;
            return _way;
        }
    }
}
