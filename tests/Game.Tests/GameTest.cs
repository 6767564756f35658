using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scenes afresh and plays them with keys, as the example does.
public abstract class GameTest
{
    protected GameTest()
    {
        Host.Reset();
        File.Delete("abilities");
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        Host.LoadScene(scene);
        Host.Run(1);
    }

    protected static void Keys(int frames, params string[] keys) => Program.Play(keys.Append(frames.ToString()).ToArray());

    protected static GameObject Get(string name) => GameObject.Find(name);
    protected static GameObject Player => GameObject.FindWithTag("Player");
    protected static CharacterStats Stats => Player.GetComponent<CharacterStats>();
    protected static EnemyHealth Enemy(string name) => Get(name).GetComponent<EnemyHealth>();
    protected static float X(string name) => Get(name).transform.position.x;
    protected static string Text(string name) => Get(name).GetComponent<Text>().text;
    protected static List<string> Triggers(string name) => Host.TakeTriggers(Get(name).GetComponent<Animator>());

    // Sets an object down at x, as if it had walked there.
    protected static void MoveTo(string name, float x)
    {
        Transform transform = Get(name).transform;
        transform.position = new Vector3(x, transform.position.y);
    }
}
