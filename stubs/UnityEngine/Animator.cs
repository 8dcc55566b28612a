// Stand-in for Unity's Animator. The clips are art that is not here; what the game needs of them is
// their events: the scene gives each Animator its clips (a state name, or an integer parameter's
// value, with the event method and the clip's length). When a played clip's length has passed in
// game time its event is sent to the GameObject like SendMessage; a clip chosen by an integer
// parameter loops and sends its event at the end of each loop.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        class Clip { public string evt; public float length; public bool loop; }

        [SerializeField] Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        Dictionary<string, int> ints = new Dictionary<string, int>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Clip current;
        float elapsed;
        int plays;

        /// <summary>The state or parameter clip now running, for the player's screen.</summary>
        public string currentState { get; private set; }

        /// <summary>Scene set-up: a clip played by state name.</summary>
        public void AddClip(string state, string evt, float length) { clips[state] = new Clip { evt = evt, length = length }; }

        /// <summary>Scene set-up: a looping clip chosen when the integer parameter takes value.</summary>
        public void AddClip(string parameter, int value, string evt, float length)
        {
            clips[parameter + "=" + value] = new Clip { evt = evt, length = length, loop = true };
        }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            Begin(stateName);
        }

        public void SetInteger(string name, int value)
        {
            if (ints.TryGetValue(name, out int old) && old == value && current != null) return;
            ints[name] = value;
            Begin(name + "=" + value);
        }

        public void SetBool(string name, bool value) { bools[name] = value; }

        void Begin(string state)
        {
            clips.TryGetValue(state, out current);
            currentState = state;
            elapsed = 0;
            plays++;
        }

        internal void Stop()
        {
            if (current != null && !current.loop) current = null;
        }

        internal void Advance(float dt)
        {
            if (current == null) return;
            elapsed += dt;
            if (elapsed < current.length) return;
            Clip clip = current;
            int play = plays;
            gameObject.SendMessage(clip.evt);
            if (play != plays) return;
            if (clip.loop) elapsed -= clip.length;
            else current = null;
        }
    }
}
