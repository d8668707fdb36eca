/*
 * Runs the game from standard input. Main sets up the game and loads the first scene through
 * Player.Start, then passes each input line to Player.Do until the input ends or Engine.quit is
 * set. Do splits a line into a verb and its argument, then clicks a button, sets a slider, sends a
 * trigger or collision message, or sets the released key, and runs one frame so the scripts react.
 * "look" prints the active object tree instead, and "wait" runs frames without acting.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: loads the splash, then takes a player's input one line at a time until the input
/// ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Player.Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Player.Do(line);
        }
    }
}

/// <summary>
/// What a player does: press a button, drag a slider, let time pass, drive the selected truck into,
/// out of or against an object, release a key, and look at the screen.
/// </summary>
public static class Player
{
    public static void Start()
    {
        // The invariant culture makes typed numbers such as "wait 1.5" parse with a dot, and makes
        // printed fills and vectors use one, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene(0);
        // Run(0) steps no frames of its own, but LoadScene has left a load pending, so it runs the
        // one frame that builds the splash scene.
        Engine.Run(0);
    }

    public static void Do(string line)
    {
        // Splits into at most two parts, so "slide red 0.5" gives "slide" and "red 0.5". A blank
        // line gives no words and is ignored.
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string name = words.Length > 1 ? words[1].Trim() : "";
        var target = GameObject.Find(name);
        var truck = Truck();
        switch (words[0])
        {
            case "look":
                Look();
                return;
            case "wait":
                if (!float.TryParse(name, out float seconds) || seconds < 0)
                {
                    Console.WriteLine("wait takes a number of seconds");
                    return;
                }
                // Frames are 0.02 simulated seconds, so "wait 1" runs 50 frames and "wait 0" runs
                // none. This path returns before the extra frame at the end.
                Engine.Run((int)Math.Round(seconds / Engine.frame));
                return;
            case "press":
                var button = Find<Button>(name);
                if (!button)
                {
                    Console.WriteLine("there is no button " + name + " on screen");
                    return;
                }
                if (!button.interactable)
                {
                    Console.WriteLine(name + " is locked");
                    return;
                }
                button.onClick?.Invoke();
                break;
            case "slide":
                var parts = name.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var slider = parts.Length == 2 ? Find<Slider>(parts[0]) : null;
                // When there are not exactly two parts, slider is null, and the short-circuit
                // keeps parts[1] from being read.
                if (!slider || !float.TryParse(parts[1], out float value))
                {
                    Console.WriteLine("slide takes a slider on screen and a value");
                    return;
                }
                slider.value = value;
                break;
            case "enter":
            case "exit":
            case "hit":
                if (!truck || !target || !target.GetComponent<Collider>())
                {
                    Console.WriteLine(truck ? "there is no " + name + " to reach" : "there is no truck to drive");
                    return;
                }
                if (words[0] == "hit")
                {
                    Engine.Hit(truck, target);
                }
                else if (!(words[0] == "enter" ? Engine.Enter(truck.GetComponent<Collider>(), target) : Engine.Exit(truck.GetComponent<Collider>(), target)))
                {
                    Console.WriteLine("the truck is " + (words[0] == "enter" ? "already" : "not") + " in " + name);
                    return;
                }
                break;
            case "key":
                // Parsing ignores case, so "key space" and "key Space" both give KeyCode.Space.
                if (!Enum.TryParse(name, true, out KeyCode key) || key == KeyCode.None)
                {
                    Console.WriteLine("there is no key " + name);
                    return;
                }
                // Step clears keyUp at the end of the frame that follows, so the release is seen
                // for one frame only.
                Engine.keyUp = key;
                break;
            default:
                Console.WriteLine("unknown line: " + line.Trim());
                return;
        }
        // Each accepted action runs exactly one frame, so the scripts' Update sees its effect
        // before the next line is read.
        Engine.Run(1);
    }

    /// <summary>
    /// Returns the first active object with that exact name that has a T. Inactive objects, and
    /// same-named objects without a T, are skipped.
    /// </summary>
    static T Find<T>(string name) where T : Component =>
        Engine.objects.Where(g => g.name == name && g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    /// <summary>
    /// The selected truck, the child of busHolder that the game moves.
    /// </summary>
    static GameObject Truck()
    {
        var holder = GameObject.Find("busHolder");
        // Gives null outside a scene with busHolder. There, the index
        // TruckSwitchManager.SELECTED_TRUCK picks one of the buses in the order they were made.
        return holder ? holder.transform.GetChild(TruckSwitchManager.SELECTED_TRUCK).gameObject : null;
    }

    static void Look()
    {
        Console.WriteLine("scene " + Engine.scenes[Application.loadedLevel].name + ", time scale " + Time.timeScale);
        // Starts from root objects only; Show walks each root's children.
        foreach (var g in Engine.objects.Where(g => g.transform.parent is null))
        {
            Show(g, "  ");
        }
    }

    static void Show(GameObject g, string indent)
    {
        // An inactive object hides its whole subtree, because its children are never visited.
        if (!g.activeInHierarchy)
        {
            return;
        }
        string line = indent + g.name;
        foreach (var c in g.GetComponents<Component>())
        {
            // Each component adds text by the first case its type matches. A Transform adds a
            // position or direction only when moved or turned is set.
            line += c switch
            {
                Text t => " \"" + t.text + "\"",
                Image i => " fill " + i.fillAmount.ToString("0.##"),
                Slider s => " value " + s.value.ToString("0.##"),
                Button b => b.interactable ? " [button]" : " [locked]",
                MeshRenderer r => " colour " + r.material.color,
                ColorPickerBySliders p => " colour " + p.color,
                AudioSource a when a.isPlaying && a.enabled => " playing " + a.clip.name,
                Collider k when !k.enabled => " collider off",
                Rigidbody r when r.isKinematic => " kinematic",
                Transform t => (t.moved ? " at " + t.position : "") + (t.turned ? " facing " + (t.rotation * Vector3.forward) : ""),
                _ => "",
            };
        }
        Console.WriteLine(line);
        for (int i = 0; i < g.transform.childCount; i++)
        {
            Show(g.transform.GetChild(i).gameObject, indent + "  ");
        }
    }
}
