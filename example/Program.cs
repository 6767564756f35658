using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: starts in "Main Menu" and plays the game from lines of typed keys. A line holds keys
/// and then a number of frames ("d 100", "d space 1", "wait 50"), or "click NAME" for a button.
/// After each line it prints what a player would see.
/// </summary>
public static class Program
{
    // Stands in for the game's input settings: the axes that the scripts read.
    public static readonly Dictionary<string, string> Axes = new Dictionary<string, string>
    {
        ["a"] = "Horizontal", ["d"] = "Horizontal", ["space"] = "Jump", ["j"] = "Standard Attack",
        ["f"] = "ShootFireball", ["b"] = "BatBeam", ["h"] = "Heal", ["k"] = "Dash",
        ["tab"] = "AbilityBook", ["escape"] = "Exit",
    };

    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("Main Menu");
        Host.Run(1);
        Print();
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0) continue;
            Console.WriteLine("> " + line);
            if (line.StartsWith("click ")) Click(line.Substring(6).Trim());
            else Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Print();
        }
        if (Host.QuitRequested) Console.WriteLine("The game quit.");
    }

    public static void Play(string[] words)
    {
        if (!int.TryParse(words.Last(), out int frames))
        {
            Console.WriteLine("A line ends with a number of frames, as in 'd 100'.");
            return;
        }
        string[] keys = words.Take(words.Length - 1).Where(k => k != "wait").ToArray();
        Host.SetInput(keys.Where(Axes.ContainsKey).ToDictionary(k => Axes[k], k => k == "a" ? -1f : 1f), keys);
        Host.Run(frames);
        Host.SetInput(new Dictionary<string, float>(), new string[0]);
    }

    // Clicks the button with that name or label in the next frame, then runs two frames: a scene
    // that the click loads has begun.
    public static void Click(string name)
    {
        Host.Run(1);
        Button button = Host.ActiveObjects().Select(o => o.GetComponent<Button>())
            .FirstOrDefault(b => b != null && (b.name == name || b.GetComponentInChildren<Text>()?.text == name));
        if (button == null)
        {
            Console.WriteLine("No button " + name);
            return;
        }
        button.onClick.Invoke();
        Host.Run(2);
    }

    static void Print()
    {
        List<GameObject> objects = Host.ActiveObjects();
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
        GameObject player = GameObject.FindWithTag("Player");
        if (player != null)
        {
            CharacterStats stats = player.GetComponent<CharacterStats>();
            string facing = player.GetComponent<CharacterMovemnet>().facingRight ? "right" : "left";
            Console.WriteLine($"Player {player.transform.position} facing {facing}, health {stats.health}/{stats.maxHealth}, mana {stats.mana}/{stats.maxMana}");
        }
        GameObject cam = GameObject.Find("Main Camera");
        if (cam != null) Console.WriteLine("Camera " + cam.transform.position);
        foreach (GameObject enemy in objects.Where(o => o.tag == "Enemy"))
            Console.WriteLine($"Enemy {enemy.name} {enemy.transform.position} health {enemy.GetComponent<EnemyHealth>().health}");
        foreach (GameObject thing in objects.Where(o => o.name.EndsWith("(Clone)") && o.GetComponent<Collider2D>() != null))
            Console.WriteLine($"{thing.name} {thing.transform.position}");
        foreach (Image bar in objects.Select(o => o.GetComponent<Image>()).Where(i => i != null && i.name.EndsWith("Bar") && Shown(i)))
            Console.WriteLine($"{bar.name} {bar.fillAmount:0.00}");
        foreach (Light light in objects.Select(o => o.GetComponent<Light>()).Where(l => l != null && l.enabled))
            Console.WriteLine(light.name + " on");
        foreach (Text text in objects.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.text != "" && Shown(t)))
            Console.WriteLine($"{text.transform.parent?.name}/{text.name}: {text.text.Replace("\n", " / ")}");
        foreach (Animator anim in objects.Select(o => o.GetComponent<Animator>()).Where(a => a != null))
        {
            List<string> triggers = Host.TakeTriggers(anim);
            if (triggers.Count > 0) Console.WriteLine($"{anim.name} triggers: {string.Join(", ", triggers.Distinct())}");
        }
    }

    // On screen: under no canvas, or under an enabled one.
    static bool Shown(Component ui)
    {
        Canvas canvas = ui.GetComponentInParent<Canvas>();
        return canvas == null || canvas.enabled;
    }
}
