// Stand-in for Unity's Animator: bools, and clips that the host's controller ties to them. A clip
// plays for its length and then sends its event's message, as an animation event does.
using System.Collections.Generic;

namespace UnityEngine {

    public class Animator : Behaviour {
        private class Clip {
            public float length, time;
            public string message;
            public bool playing;
        }

        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();

        public void AddClip (string _bool, float _length, string _message) {
            clips[_bool] = new Clip { length = _length, message = _message };
        }

        private bool GetBool (string _name) {
            bool _value;
            return bools.TryGetValue(_name, out _value) && _value;
        }

        public void SetBool (string _name, bool _value) {
            Clip _clip;
            if (_value && !GetBool(_name) && clips.TryGetValue(_name, out _clip)) _clip.playing = true;
            bools[_name] = _value;
        }

        internal void Step () {
            foreach (KeyValuePair<string, Clip> _pair in clips) {
                Clip _clip = _pair.Value;
                if (!enabled) {
                    _clip.playing = false;
                    _clip.time = 0f;
                }
                else if (_clip.playing || GetBool(_pair.Key)) {
                    _clip.playing = true;
                    _clip.time += Time.deltaTime;
                    if (_clip.time < _clip.length) continue;
                    _clip.time = 0f;
                    gameObject.SendMessage(_clip.message);
                    _clip.playing = GetBool(_pair.Key);
                }
            }
        }
    }
}
