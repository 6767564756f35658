// The Unity engine's stand-in: the Animator's parameters. Animation events stand in for the clips:
// when a trigger is set or a bool turns true, the host's actions for that name run after their time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        internal List<(string parameter, float time, Action<GameObject> action)> clips = new List<(string, float, Action<GameObject>)>();
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        [NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonSerialized] internal readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Play(name);
        }

        public void SetBool(string name, bool value)
        {
            bool was = GetBool(name);
            bools[name] = value;
            if (value && !was) Play(name);
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;

        public void SetFloat(string name, float value) => floats[name] = value;

        internal void Play(string parameter)
        {
            foreach (var clip in clips)
                if (clip.parameter == parameter) Engine.Schedule(this, Time.time + clip.time, clip.action);
        }
    }
}
