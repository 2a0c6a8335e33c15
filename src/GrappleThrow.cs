/*
 * Lets a character grab a ball near its arm, carry it, throw it or drop it. PressButton picks the
 * throw or grapple animation. Grappling searches a sphere around the arm point and attaches the
 * first free ball. Throw and Drop detach it again. Ownership is shared through BallStat.grappled
 * and BallStat.grappler, and Update clears ballInArm when another character becomes the grappler.
 */
using UnityEngine;

public class GrappleThrow : MonoBehaviour {

    private Animator anim;
    public GameObject buttonThrow;
    public Transform grappleArmPoint;
    public Transform throwPoint;
    public float grappleRadius;
    /// <summary>
    /// A layer index, turned into a mask by shifting, e.g. 8 becomes 256.
    /// </summary>
    public int grappleMask;
    public bool ballInArm;

    /// <summary>
    /// The last ball grabbed; it stays set after a throw or drop.
    /// </summary>
    private GameObject grappledBall;

    private void Start () {
        anim = GetComponent<Animator>();
    }

    private void Update () {
        if (grappledBall != null) {
            // Another character has taken this ball, so this one no longer counts as holding it.
            if(grappledBall.GetComponent<BallStat>().grappler != gameObject) {
                ballInArm = false;
            }
        }
    }

    public void StartReset() {
        ballInArm = false;
    }

    public void PressButton (bool _press) {
        // Pressing while holding a ball drives the throw animation; otherwise it drives the
        // grapple animation.
        if (ballInArm) anim.SetBool("Throw", _press);
        else GrapAnim(_press);
    }

    public void GrapAnim (bool press) {
        anim.SetBool("Grapple", press);
    }

    public void Grappling() {
        Collider[] detectedColl = Physics.OverlapSphere (grappleArmPoint.position, grappleRadius, 1 << grappleMask);

        if (detectedColl.Length > 0) {

            // Any exception here is logged and the search ends.
            try {

                foreach (Collider collBall in detectedColl) {
                    BallStat ballStat = collBall.GetComponent<BallStat>();
                    // Skips balls already held, and the break attaches at most one ball.
                    if (ballStat != null && !ballStat.grappled) {
                        // Set before Grapple, which moves grappledBall by this field.
                        grappledBall = ballStat.gameObject;
                        ballStat.grappled = true;
                        Grapple(collBall);
                        break;
                    }
                }

            }
            catch { Debug.Log("Fail!"); }
        }
    }

    public void Grapple(Collider collBall) {
        // Kinematic without gravity, so the ball follows the arm as a child instead of falling.
        collBall.GetComponent<Rigidbody>().useGravity = false;
        collBall.GetComponent<Rigidbody>().isKinematic = true;
        grappledBall.transform.SetParent(grappleArmPoint.transform);
        grappledBall.transform.position = grappleArmPoint.transform.position;
        grappledBall.transform.rotation = grappleArmPoint.transform.rotation;

        ballInArm = true;

        grappledBall.GetComponent<BallStat>().grappler = gameObject;

        // Only the object named "Player" shows the throw button.
        if (gameObject.name == "Player") buttonThrow.SetActive(true);
    }

    /// <summary>
    /// Needs grappledBall to be set. Unlike Drop, there is no null check.
    /// </summary>
    public void Throw() {
        grappledBall.transform.SetParent(null);
        grappledBall.GetComponent<Rigidbody>().useGravity = true;
        grappledBall.GetComponent<Rigidbody>().isKinematic = false;
        ballInArm = false;

        grappledBall.GetComponent<BallStat>().grappler = null;
        grappledBall.GetComponent<BallStat>().grappled = false;
        // The ball takes throwPoint's rotation first, so the impulse of 10 below goes along
        // throwPoint's forward.
        grappledBall.transform.position = throwPoint.position;
        grappledBall.transform.rotation = throwPoint.rotation;
        grappledBall.GetComponent<Rigidbody>().AddForce(grappledBall.transform.forward * 10, ForceMode.Impulse);

        if (gameObject.name == "Player") buttonThrow.SetActive(false);
    }

    /// <summary>
    /// Can be called without a ball, or after another character took it: then the ball stays where
    /// it is. The player's throw button is hidden either way.
    /// </summary>
    public void Drop() {
        // Only detaches when this character is still the ball's grappler.
        if (grappledBall != null && grappledBall.GetComponent<BallStat>().grappler == gameObject) {
            grappledBall.transform.SetParent(null);
            grappledBall.GetComponent<Rigidbody>().useGravity = true;
            grappledBall.GetComponent<Rigidbody>().isKinematic = false;
            ballInArm = false;

            grappledBall.GetComponent<BallStat>().grappler = null;
            grappledBall.GetComponent<BallStat>().grappled = false;
        }
        if (gameObject.name == "Player") buttonThrow.SetActive(false);
    }

    private void OnDrawGizmos() {
        Gizmos.color = Color.cyan;
        if (grappleArmPoint != null) Gizmos.DrawWireSphere(grappleArmPoint.position, grappleRadius);
    }
}
