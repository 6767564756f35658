// The Unity engine's stand-in: the host's part. Only the host (example/ and the tests) calls these;
// they do what the Unity player does around the game's scripts: load scenes, read input, run frames,
// and play the clips' animation events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static void RegisterScene(string name, Action build) => Engine.builders[name] = build;

        // Loads a scene at once, as the player loads its first one.
        public static void LoadScene(string name) => Engine.LoadNow(name);

        // The axes and held keys for the coming frames.
        public static void SetInput(IDictionary<string, float> axes, IEnumerable<string> keys)
        {
            Input.axes.Clear();
            foreach (var axis in axes) Input.axes[axis.Key] = axis.Value;
            Input.keys.Clear();
            Input.keys.UnionWith(keys);
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames && !Engine.quitRequested; i++) Engine.Frame();
        }

        // The action runs on the animator's object that many seconds after the trigger is set or the
        // bool turns true; "" plays once when the Animator starts.
        public static void AddEvent(Animator animator, string parameter, float time, Action<GameObject> action)
        {
            animator.clips.Add((parameter, time, action));
        }

        // The triggers set since the last call.
        public static List<string> TakeTriggers(Animator animator)
        {
            List<string> fired = animator.triggers.ToList();
            animator.triggers.Clear();
            return fired;
        }

        public static bool QuitRequested => Engine.quitRequested;

        public static List<GameObject> ActiveObjects() => Engine.Active();

        public static void Reset() => Engine.Reset();
    }
}
