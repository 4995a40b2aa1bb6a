// The host: what Unity does for a player. It loads the scenes, runs frames, takes typed commands and prints the screen.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Level 0 is the game, the first level Scenes.Register adds; the loop stops once
    /// Application.Quit clears isPlaying or standard input runs out.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        // Even a zero wait runs one frame, so Start methods run and a first screen prints before
        // any command is read.
        Execute("wait 0");
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    // wait SECONDS, press KEY, release KEY, click METHOD or load N; each runs at least one frame, then prints
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // An argument exists only with exactly two words, so "wait" alone or "press A B" falls
        // through to the default case.
        string argument = words.Length == 2 ? words[1] : "";
        float seconds = 0;
        MethodInfo button = null;
        UIScreen screen = null;
        // Enum.TryParse also accepts numbers such as "99", so IsDefined keeps out values that name
        // no key.
        bool isKey = Enum.TryParse(argument, out KeyCode key) && Enum.IsDefined(key);
        switch (words.FirstOrDefault())
        {
            case "wait" when float.TryParse(argument, out seconds):
                break;
            case "press" when isKey:
                Input.Press(key);
                break;
            case "release" when isKey:
                Input.Release(key);
                break;
            // The guard sets both locals as it goes: screen is the first UIScreen with a button of
            // that name, and button is that method on it.
            case "click" when (screen = Object.FindObjectsOfType<UIScreen>().FirstOrDefault(shown => (button = Buttons(shown).FirstOrDefault(method => method.Name == argument)) != null)) != null:
                button.Invoke(screen, null);
                break;
            case "load" when int.TryParse(argument, out int scene) && scene >= 0 && scene < Application.levels.Count:
                Application.LoadLevel(scene);
                break;
            default:
                Console.WriteLine("Unknown command, key, button or scene: " + line);
                return;
        }
        // Each second becomes 60 frames, rounded, with at least one: wait 0.5 runs 30 frames, and
        // wait 0.001 rounds to 0 but still runs 1.
        for (int frame = 0; frame < Math.Max(1, (int)Math.Round(seconds * 60)); frame++)
        {
            Engine.Frame(1 / 60f);
        }
        Print();
    }

    /// <summary>
    /// Only public parameterless instance methods that the screen's own class declares count as
    /// buttons, so inherited UIScreen members never show.
    /// </summary>
    static MethodInfo[] Buttons(UIScreen screen) => screen.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(method => method.GetParameters().Length == 0).ToArray();

    static void Print()
    {
        Console.WriteLine($"--- {Time.time:F2} s");
        foreach (UIScreen screen in Object.FindObjectsOfType<UIScreen>())
        {
            Console.WriteLine(screen.name + " buttons:" + string.Concat(Buttons(screen).Select(button => " " + button.Name)));
        }
        foreach (Transform shown in Object.FindObjectsOfType<Transform>())
        {
            Renderer renderer = shown.GetComponent<Renderer>();
            Text text = shown.GetComponent<Text>();
            Rigidbody2D body = shown.GetComponent<Rigidbody2D>();
            // Only objects with an enabled Renderer or with a Text are printed, so a carried
            // weapon whose renderer is off is left out.
            if (!(renderer && renderer.enabled) && !text)
            {
                continue;
            }
            string line = shown.name + " at " + shown.position;
            line += shown.localEulerAngles.Equals(Vector3.zero) ? "" : " turned " + shown.localEulerAngles;
            line += shown.localScale.Equals(Vector3.one) ? "" : " scaled " + shown.localScale;
            line += text ? " \"" + text.text + "\" " + text.color : "";
            line += shown.GetComponent<Animator>()?.ToString();
            // A missing collider gives null, which is not false, so only a present but disabled
            // collider adds the note.
            line += shown.GetComponent<BoxCollider2D>()?.enabled == false ? " collider off" : "";
            line += body && body.gravityScale != 0 ? " gravity " + body.gravityScale : "";
            Console.WriteLine(line);
        }
    }
}
