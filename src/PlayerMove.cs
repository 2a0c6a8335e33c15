using UnityEngine;

public class PlayerMove : MonoBehaviour {

    public float speed;

    public void Move (Vector3 _move, bool _crouch) {
        // The agent's desiredVelocity is longer than one, so it is cut down to keep speed the limit.
        if (_move.magnitude > 1f) _move = _move.normalized;
        if (_move.magnitude == 0f) return;

        transform.position += _move * speed * Time.deltaTime;
        transform.rotation = Quaternion.LookRotation(_move);
    }
}
