using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour {

    public static SoundPlayer Instance;

    private AudioSource linkAudioSource;

    private void Awake () {
        Instance = this;
        linkAudioSource = GetComponent<AudioSource>();
    }

    public void Play (AudioClip _clip) {
        linkAudioSource.PlayOneShot(_clip);
    }

    public void PlayAtPoint (AudioClip _clip, Vector3 _point) {
        AudioSource.PlayClipAtPoint(_clip, _point);
    }
}
