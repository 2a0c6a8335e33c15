/*
 * Deals a melee hit. AnimPunching sets the punch animation flag, and GiveDamage hits everything
 * with InputDamage inside a sphere at the damage point. It then plays the hit sound, and the gizmo
 * draws that sphere in the editor.
 */
using UnityEngine;

public class Punching : MonoBehaviour {

    public AudioClip damageSound;
    public Transform damagePoint;
    public float damageRadius;
    public int damageMask;
    public float damageCurrent;

    private Animator anim;

    private void Start () {
        anim = GetComponent<Animator>();
    }

    private void Update () {
    }

    public void AnimPunching (bool _press) {
        anim.SetBool("Punch", _press);
    }

    public void GiveDamage() {
        // damageMask is a layer index, shifted into a mask, e.g. 9 becomes 512.
        Collider[] detectedColl = Physics.OverlapSphere (damagePoint.position, damageRadius, 1 << damageMask);

        if (detectedColl.Length > 0) {

            // Exceptions are swallowed silently; one stops the remaining targets and the sound.
            try {

                foreach (var collDamage in detectedColl) {
                    InputDamage inputDamage = collDamage.GetComponent<InputDamage>();
                    // An object with several colliders in the sphere is damaged once per collider.
                    if (inputDamage != null) inputDamage.DamageTranslate(damageCurrent);
                }

                // Plays once whenever any collider is found, even if none had InputDamage.
                if (damageSound != null) SoundPlayer.Instance.PlayAtPoint(damageSound, transform.position);

            } catch {}
        }
    }

    private void OnDrawGizmos() {
        Gizmos.color = Color.red;
        if (damagePoint != null) Gizmos.DrawWireSphere(damagePoint.position, damageRadius);
    }

}
