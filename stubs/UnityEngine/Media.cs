// Stand-ins for Unity's canvas, UI, rendering and audio: plain data, and a console in place of a
// sound device.
using System;

namespace UnityEngine {

    public class Canvas : Behaviour {
        public int sortingOrder;
    }

    public class Material : Object {
    }

    public class SkinnedMeshRenderer : Component {
        public Material material;
    }

    public class AudioClip : Object {
    }

    public class AudioSource : Behaviour {
        public void PlayOneShot (AudioClip _clip) {
            Console.WriteLine("[sound] " + _clip.name);
        }

        public static void PlayClipAtPoint (AudioClip _clip, Vector3 _position) {
            Console.WriteLine("[sound] " + _clip.name + " at " + _position);
        }
    }
}

namespace UnityEngine.UI {

    public class Text : Component {
        public string text;
    }

    public class Image : Component {
        public float fillAmount = 1f;
    }
}
