// The start: plays the Unity player's part and no more. It loads a scene, then reads commands
// from standard input, one a line, and runs a frame after each (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// Program keeps no fields of its own; every bit of state it reads or changes lives in the engine
/// classes it calls.
/// </summary>
public static class Program
{
    /// <summary>
    /// Invariant culture makes float.Parse in the wait command read "0.5" the same on any machine,
    /// and it makes the '.'-formatted vectors and colours that Show prints match. Register must
    /// come before any Load, because LoadScene only logs an error for a name with no builder.
    /// </summary>
    static Program()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
    }

    public static void Main(string[] args)
    {
        // With no argument the game starts at MainMenu, as the player would.
        Load(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        // Input ends at end of file or once Application.Quit sets hasQuit. LoadScene clears
        // hasQuit again, so a quit followed by a scene load still runs.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // Loads a scene and runs its first frame, before anyone can press a button.
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Frame();
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one, so "key  Escape" gives two words. A blank line returns
        // before Frame, so it takes no time.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Seconds become 0.02-second frames, less one, because Run's own closing Frame
                    // makes up the count. For "wait 1", 1/0.02 = 50 and the loop runs 49 frames,
                    // plus the closing frame gives 50. For "wait 0.02" the count is 1, so the loop
                    // does nothing and only the closing frame runs.
                    for (int frames = (int)Math.Round(float.Parse(words[1]) / 0.02f); frames > 1; frames--)
                        Frame();
                    break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, which the
                    // catch reports. The key stays held through the closing Frame, which clears it
                    // at its end.
                    Input.Press(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "show":
                    Show();
                    break;
                case "enter":
                case "stay":
                case "exit":
                case "hit":
                    // The command is the kind followed by two object names, for example "enter
                    // Door2 thirdPerson".
                    Touch(words[0], words[1], words[2]);
                    break;
                default:
                    // Any other first word names an object and the second word a method on its
                    // scripts. An optional third word is passed as a string argument. A missing
                    // object is already reported by Find.
                    GameObject target = Find(words[0]);
                    if (target != null && !target.SendMessage(words[1], words.Length > 2 ? words[2] : null))
                        Console.WriteLine(words[0] + " has no method " + words[1]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            // A missing word gives IndexOutOfRangeException, a bad number gives FormatException
            // and a bad key gives ArgumentException. Any other exception is not caught here and
            // leaves Run.
            Console.WriteLine("Not understood: " + line);
        }
        // A frame runs after every non-blank line, including one that was not understood, so each
        // command costs one frame.
        Frame();
    }

    // A scene loaded at a frame's end gets its first frame at once, as the player shows it.
    static void Frame()
    {
        // Only one extra frame runs. If that frame in turn loads a scene, RunFrame builds it, but
        // its first frame waits for the next Frame call.
        if (SceneManager.RunFrame())
            SceneManager.RunFrame();
    }

    static GameObject Find(string name)
    {
        // When nothing is found, null is printed about and returned, and every caller then skips
        // its action.
        GameObject found = GameObject.Find(name);
        if (found == null)
            Console.WriteLine("No active object named " + name);
        return found;
    }

    // Both sides' scripts get the contact with the other's Collider, or a Collision for a hit.
    static void Touch(string kind, string a, string b)
    {
        GameObject first = Find(a), second = Find(b);
        if (first == null || second == null)
            return;
        // Both objects need a Collider, because each side is handed the other's.
        Collider firstCollider = first.GetComponent<Collider>(), secondCollider = second.GetComponent<Collider>();
        if (firstCollider == null || secondCollider == null)
        {
            Console.WriteLine((firstCollider == null ? a : b) + " has no Collider");
            return;
        }
        // "enter" becomes OnTriggerEnter, "stay" becomes OnTriggerStay, "exit" becomes
        // OnTriggerExit, and "hit" becomes OnCollisionEnter.
        string message = kind == "hit" ? "OnCollisionEnter" : "OnTrigger" + char.ToUpper(kind[0]) + kind.Substring(1);
        // The first-named object gets its message before the second does.
        first.SendMessage(message, kind == "hit" ? new Collision(second) : secondCollider);
        second.SendMessage(message, kind == "hit" ? new Collision(first) : firstCollider);
    }

    static void Show()
    {
        // Prints the scene, then the saved preferences sorted by key, then one line per active
        // object in creation order.
        Console.WriteLine($"scene {Application.loadedLevelName}, time scale {Time.timeScale}, quality {QualitySettings.GetQualityLevel()}");
        Console.WriteLine("saved: " + string.Join(", ", PlayerPrefs.saved.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
        foreach (GameObject shown in SceneManager.objects.Where(o => o.activeInHierarchy))
        {
            var seen = new List<string>();
            if (shown.GetComponent<Text>() is Text text)
                seen.Add($"text \"{text.text}\"" + (text.enabled ? "" : " hidden"));
            if (shown.GetComponent<Image>() is Image image)
                seen.Add($"image {(image.enabled ? "shown" : "hidden")} {image.color}" + (image.sprite ? " sprite " + image.sprite : ""));
            if (shown.GetComponent<AudioSource>() is AudioSource audio)
                seen.Add($"audio {(audio.isPlaying ? "playing" : "stopped")} volume {audio.volume}");
            if (shown.GetComponent<Animator>() is Animator animator)
                seen.Add("animator " + string.Join(" ", animator.bools.Select(p => p.Key + "=" + p.Value).Prepend(animator.enabled ? "on" : "off")));
            if (shown.GetComponent<Rigidbody>() is Rigidbody body)
                seen.Add($"velocity {body.velocity} constraints {body.constraints}");
            if (shown.GetComponent<ParticleSystem>() is ParticleSystem particles)
                seen.Add($"particles {particles.startColor}");
            if (shown.GetComponent<Camera>() is Camera camera)
                seen.Add($"field of view {camera.fieldOfView:0.##}");
            if (shown.GetComponent<SmoothFollow>() is SmoothFollow follow)
                seen.Add($"follow distance {follow.distance:0.##} height {follow.height:0.##}");
            // An object at the origin prints no position.
            if (shown.transform.position.magnitude != 0)
                seen.Add($"position {shown.transform.position}");
            if (shown.GetComponent<MeshRenderer>() is MeshRenderer mesh && !mesh.enabled)
                seen.Add("mesh hidden");
            // A rotation is printed only when it is away from identity. For Euler(10, 0, 0), w =
            // cos 5° ≈ 0.9962, which is below 0.99999, so it shows.
            if (Math.Abs(shown.transform.rotation.w) < 0.99999f)
                seen.Add($"rotation {shown.transform.rotation}");
            // An object with none of the listed parts prints its name alone.
            Console.WriteLine(shown.name + (seen.Count > 0 ? ": " + string.Join(", ", seen) : ""));
        }
    }
}
