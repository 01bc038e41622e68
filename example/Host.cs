// The host: it plays the part of Unity, running the frames and turning typed commands into the player's
// clicks and mouse, and prints what the screen shows. The scenes themselves are built in Scenes.cs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Keeps no state of its own; the game lives in the static Engine and Input, which Run resets
/// before building the first scene.
/// </summary>
public static class Host
{
    /// <summary>
    /// Printed whenever Command returns false, which includes "quit" followed by extra words.
    /// </summary>
    const string Usage = "usage: load NAME | click NAME | mouse X Y | down | up | frames N | show | quit";

    /// <summary>
    /// Only the first argument is read; without one the game starts in "menufase".
    /// </summary>
    public static void Main(string[] args) => Run(Console.In, Console.Out, args.Length > 0 ? args[0] : "menufase");

    /// <summary>Starts in the given scene and follows the commands, one a line, until quit or the end of input.</summary>
    public static void Run(TextReader input, TextWriter output, string startScene = "menufase")
    {
        // Register must come before the load, since the loading frame looks its builder up by
        // scene name.
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(startScene);
        // The loading frame builds the scene and calls Awake; the next frame calls Start and one
        // Update and loads nothing, which ends Settle.
        Settle();
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Repeated spaces are dropped; a blank line is skipped without printing usage.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (words[0] == "quit" && words.Length == 1)
                return;
            if (!Command(words, output))
                output.WriteLine(Usage);
        }
    }

    static bool Command(string[] words, TextWriter output)
    {
        switch (words[0])
        {
            case "load" when words.Length == 2:
                SceneManager.LoadScene(words[1]);
                Settle();
                return true;
            case "click" when words.Length == 2:
                // Find only sees objects active in the hierarchy, so buttons under a hidden
                // EndScreen report "no button".
                GameObject pressed = GameObject.Find(words[1]);
                ClickHandler handler = pressed?.GetComponent<ClickHandler>();
                if (handler == null)
                    output.WriteLine("no button " + words[1] + " on the screen");
                else if (pressed.GetComponent<Button>().interactable)
                    handler.onClick();
                // Runs even when nothing was clicked, so any scene the handler asked for is built
                // and started by the time the command returns.
                Settle();
                return true;
            // Invariant parsing makes "1.5" valid on any machine; no frame runs until a later
            // command.
            case "mouse" when words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y):
                Input.mousePosition = new Vector3(x, y, 0);
                return true;
            case "down" when words.Length == 1:
            case "up" when words.Length == 1:
                Input.SetMouseButton(words[0] == "down");
                return true;
            // A negative count is rejected and zero runs nothing; a load asked for in these frames
            // is built but, unlike after click, not settled.
            case "frames" when words.Length == 2 && int.TryParse(words[1], out int frames) && frames >= 0:
                for (int i = 0; i < frames; i++)
                    Engine.Frame();
                return true;
            case "show" when words.Length == 1:
                output.WriteLine("scene " + Engine.loadedScene);
                foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null && o.activeSelf))
                    Show(root, 1, output);
                return true;
        }
        return false;
    }

    static bool Number(string word, out float value) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>Runs a frame, and another after each one that loaded a scene, so that a loaded scene has started.</summary>
    static void Settle()
    {
        while (Engine.Frame()) { }
    }

    static void Show(GameObject shown, int depth, TextWriter output)
    {
        Transform t = shown.transform;
        // Indents two spaces per depth and prints the world position without z, e.g. (1.5, -2),
        // then the z angle with at most one decimal, e.g. 12.3.
        string line = new string(' ', 2 * depth) + shown.name + " at " + (Vector2)t.position
            + string.Format(CultureInfo.InvariantCulture, " rot {0:0.#}", t.rotation.eulerAngles.z);
        if (shown.GetComponent<Text>() is Text text)
            line += " | Text \"" + text.text.Replace("\n", "\\n") + "\"";
        if (shown.GetComponent<Image>() is Image image)
            line += " | Image " + (image.sprite?.name ?? "-");
        if (shown.GetComponent<Button>() is Button button)
            line += button.interactable ? " | Button on" : " | Button off";
        if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            line += " | Sprite " + (sprite.sprite?.name ?? "-") + " " + sprite.color + (sprite.flipX ? " flipX" : "");
        if (shown.GetComponent<Animator>() is Animator animator)
            line += " | Animator" + string.Concat(animator.boolNames.Select(n => " " + n + "=" + animator.GetBool(n)));
        if (shown.GetComponent<AudioSource>() is AudioSource audio)
            line += audio.isPlaying ? " | Audio playing" : " | Audio silent";
        output.WriteLine(line);
        // Transform enumerates its direct children; an inactive child hides its whole subtree.
        foreach (Transform child in t.Cast<Transform>().Where(c => c.gameObject.activeSelf))
            Show(child.gameObject, depth + 1, output);
    }
}
