using UnityEngine;

public class CharController : MonoBehaviour {

    public bool startGame;

    private PlayerMove linkPlayerMove;

    private void Awake () {
        linkPlayerMove = GetComponent<PlayerMove>();
    }

    private void Update () {
        if (startGame) {
            linkPlayerMove.Move(new Vector3(Input.GetAxis("Horizontal"), 0f, Input.GetAxis("Vertical")), false);
        }
        else {
            linkPlayerMove.Move(Vector3.zero, false);
        }
    }
}
