// The start: does Unity's part for the game. It builds the scenes, starts scene 0 and turns typed
// commands (one a line) into frames, input and physics events, printing the game's log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Reads an optional "--data" folder from the arguments and starts a fresh game there. It then
/// passes each line of standard input to Execute until input ends, a quit arrives or Host.quit is
/// set. Execute splits the line with Split and hands the words to Run. Run either handles a command
/// needing no object (wait, pref, tap, show) or looks up the object named by the second word and
/// acts on it. Each object command that gets past its checks runs one Host.Frame, so scripts react
/// before the next line. Bad numbers and missing words throw exceptions that Execute reports as a
/// bad command, and the loop goes on.
/// </summary>
public static class Program
{
    static int Main(string[] args)
    {
        string data = "player-data";
        // The bound stops at the second-to-last argument, so a trailing "--data" with no folder is
        // ignored; if the flag repeats, the last one wins.
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data")
            {
                data = args[i + 1];
            }
        }
        Console.OutputEncoding = Encoding.UTF8;
        Start(data);
        string line;
        // End of input gives null and ends the loop like quit does; the body is empty because
        // Execute does the work.
        while ((line = Console.ReadLine()) != null && Execute(line))
        {
        }
        return 0;
    }

    /// <summary>
    /// A fresh start of the game on a data folder: scene 0, nothing kept from an earlier start.
    /// </summary>
    public static void Start(string data)
    {
        // The folder and persistentDataPath are set before Host.Start(0), so scripts that save or
        // load while scene 0 builds already use the new folder.
        Directory.CreateDirectory(data);
        Application.persistentDataPath = Path.GetFullPath(data);
        Host.Reset();
        Scenes.Register();
        Host.Start(0);
    }

    /// <summary>
    /// Runs one typed command; false once the game has ended.
    /// </summary>
    public static bool Execute(string line)
    {
        List<string> words = Split(line);
        // A blank or comment-only line echoes nothing and runs no frame.
        if (words.Count == 0)
        {
            return !Host.quit;
        }
        Console.WriteLine("> " + line.Trim());
        if (words[0] == "quit")
        {
            return false;
        }
        try
        {
            // Only a non-number (FormatException) or too few words (List indexing past the end)
            // are caught; any other exception from a script escapes Main and ends the program.
            Run(words);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException)
        {
            Console.WriteLine("bad command: " + line.Trim());
        }
        return !Host.quit;
    }

    /// <summary>
    /// Words split on spaces; double quotes keep a path with spaces whole; # starts a comment.
    /// </summary>
    static List<string> Split(string line)
    {
        // word stays null until a word begins, so a pair of quotes with nothing between them still
        // yields an empty word.
        List<string> words = new List<string>();
        StringBuilder word = null;
        bool quoted = false;
        foreach (char c in line)
        {
            if (c == '"')
            {
                // Quotes are never kept: drag "UI/A B" 3 4 gives drag, UI/A B, 3 and 4. An
                // unclosed quote keeps the rest of the line as one word, and # inside quotes is an
                // ordinary character.
                quoted = !quoted;
                word = word ?? new StringBuilder();
            }
            else if (c == '#' && !quoted)
            {
                break;
            }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                if (word != null)
                {
                    words.Add(word.ToString());
                }
                word = null;
            }
            else
            {
                word = (word ?? new StringBuilder()).Append(c);
            }
        }
        if (word != null)
        {
            words.Add(word.ToString());
        }
        return words;
    }

    static float Number(string s)
    {
        // The invariant culture parses "0.5" the same under any machine locale.
        return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
    }

    static void Run(List<string> w)
    {
        switch (w[0])
        {
            case "wait":
                // Frames = duration / Host.FrameTime, rounded half to even: with a frame time of
                // 0.25, wait 0.375 gives 1.5 and runs 2 frames. Zero or negative runs none;
                // quitting stops early.
                for (int i = (int)Math.Round(Number(w[1]) / Host.FrameTime); i > 0 && !Host.quit; i--)
                {
                    Host.Frame();
                }
                return;
            case "pref":
                Console.WriteLine(w[1] + "=" + PlayerPrefs.GetString(w[1]));
                return;
            case "tap":
                Input.PressMouse(new Vector3(Number(w[1]), Number(w[2]), 0));
                Host.Frame();
                return;
            case "show":
                Show(w[1]);
                return;
        }
        // The second word is a path as GameObject.Find takes it ("a/b/c", or "/a" for a root); no
        // match prints not found and runs no frame, even for an unknown command.
        GameObject go = GameObject.Find(w[1]);
        if (go == null)
        {
            Console.WriteLine(w[1] + " not found");
            return;
        }
        switch (w[0])
        {
            case "click":
                Button button = go.GetComponent<Button>();
                if (button == null || !button.enabled)
                {
                    Console.WriteLine(w[1] + " is not clickable");
                    return;
                }
                button.onClick.Invoke();
                break;
            case "send":
                go.SendMessage(w[2], w.Count > 3 ? w[3] : null);
                break;
            case "drag":
                Drag(go, new Vector2(Number(w[2]), Number(w[3])));
                break;
            case "enter":
            case "exit":
            case "hit":
                GameObject other = GameObject.Find(w[2]);
                Collider2D a = go.GetComponent<Collider2D>();
                Collider2D b = other == null ? null : other.GetComponent<Collider2D>();
                if (a == null || b == null)
                {
                    Console.WriteLine((a == null ? w[1] : w[2]) + " has no active collider");
                    return;
                }
                if (w[0] == "hit")
                {
                    // Each side gets the other's collider and its own view of the normal: hit
                    // Sphere Stone 0 1 gives Sphere Stone's collider with (0, 1), then Stone
                    // Sphere's collider with (0, -1).
                    Vector2 normal = new Vector2(Number(w[3]), Number(w[4]));
                    Host.Send(go, "OnCollisionEnter2D", Collision2D.Make(b, normal));
                    Host.Send(other, "OnCollisionEnter2D", Collision2D.Make(a, normal * -1));
                }
                else if (w[0] == "enter")
                {
                    Host.TriggerEnter(a, b);
                    Host.TriggerEnter(b, a);
                }
                else
                {
                    Host.TriggerExit(a, b);
                    Host.TriggerExit(b, a);
                }
                break;
            case "move":
                go.transform.position = new Vector3(Number(w[2]), Number(w[3]), 0);
                break;
            case "push":
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body == null)
                {
                    Console.WriteLine(w[1] + " has no Rigidbody2D");
                    return;
                }
                body.velocity = new Vector2(Number(w[2]), Number(w[3]));
                break;
            default:
                // With no second word the lookup above already threw and Execute reported a bad
                // command.
                Console.WriteLine("unknown command: " + w[0]);
                return;
        }
        Host.Frame();
    }

    /// <summary>
    /// Pointer down and begin drag where the object is, drag to the point, pointer up, end drag;
    /// only active and enabled handlers get them, as in Unity's event system.
    /// </summary>
    static void Drag(GameObject go, Vector2 to)
    {
        Vector2 from = go.transform.position;
        PointerEventData start = new PointerEventData { position = from };
        PointerEventData end = new PointerEventData { position = to };
        // Handlers is read again before each phase, so a handler that disables itself or its
        // object in one phase misses the later ones.
        foreach (Behaviour b in Handlers(go))
        {
            (b as IPointerDownHandler)?.OnPointerDown(start);
        }
        foreach (Behaviour b in Handlers(go))
        {
            (b as IBeginDragHandler)?.OnBeginDrag(start);
        }
        foreach (Behaviour b in Handlers(go))
        {
            (b as IDragHandler)?.OnDrag(end);
        }
        foreach (Behaviour b in Handlers(go))
        {
            (b as IPointerUpHandler)?.OnPointerUp(end);
        }
        foreach (Behaviour b in Handlers(go))
        {
            (b as IEndDragHandler)?.OnEndDrag(end);
        }
    }

    static List<Behaviour> Handlers(GameObject go)
    {
        List<Behaviour> found = new List<Behaviour>();
        foreach (Behaviour b in go.GetComponents())
        {
            if (b.isActiveAndEnabled)
            {
                found.Add(b);
            }
        }
        return found;
    }

    static void Show(string path)
    {
        GameObject go = GameObject.Find(path) ?? Host.FindAny(path);
        if (go == null)
        {
            Console.WriteLine(path + " not found");
            return;
        }
        StringBuilder s = new StringBuilder(path + ": active=" + go.activeInHierarchy);
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            s.Append(" text=\"" + text.text + "\"");
        }
        Image image = go.GetComponent<Image>();
        SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
        // An Image wins over a SpriteRenderer for sprite and color; the if below guarantees
        // renderer is set whenever the color falls back to it.
        UnityEngine.Sprite sprite = image != null ? image.sprite : renderer != null ? renderer.sprite : null;
        if (image != null || renderer != null)
        {
            s.Append(" sprite=" + (sprite == null ? "none" : sprite.name));
            s.Append(" color=" + (image != null ? image.color : renderer.color));
        }
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            s.Append(" button=" + (button.enabled ? "enabled" : "disabled"));
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            s.Append(" state=" + animator.state);
        }
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null)
        {
            s.Append(" playing=" + audio.isPlaying);
        }
        Rigidbody2D body = go.GetComponent<Rigidbody2D>();
        if (body != null)
        {
            s.Append(" velocity=" + body.velocity);
        }
        s.Append(" pos=" + go.transform.position);
        Console.WriteLine(s.ToString());
    }
}
