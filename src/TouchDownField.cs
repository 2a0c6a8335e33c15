using UnityEngine;

public class TouchDownField : MonoBehaviour {

    public bool notPlayerTeamArea;

    private GameController linkGameController; 
    
    private void Awake () {
        linkGameController = FindObjectOfType<GameController>();
    }

    private void Start () {
    }
    
    private void Update () {
    }

    private void OnTriggerEnter (Collider collider) {
        // Only objects on the Ball layer end the round, and only while it is played: both colliders
        // of a thrown ball enter, and after the last round nothing moves the ball away.
        if (collider.gameObject.layer == LayerMask.NameToLayer("Ball") && linkGameController.startGame) {
            // A field marked as not the player team's area awards the touchdown to the player
            // team.
            linkGameController.EndRound(notPlayerTeamArea, false);
        }
    }
}
