using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

/// <summary>
/// Does the phone's part for the game: taps, swipes, typing, time passing, pausing and showing the
/// screen, one command a line.
/// </summary>
public class Player
{
    public const float StepSeconds = 0.1f;

    readonly TextWriter output;
    GameObject canvas;
    bool paused;
    int urlsShown, errorsShown;

    public bool Ended { get; private set; }

    public Player(TextWriter output) { this.output = output; }

    public Transform Canvas { get { return canvas.transform; } }

    /// <summary>Builds the scene and runs its first frame.</summary>
    public void Start(float width = 1080, float height = 1920)
    {
        canvas = GameScene.Build(width, height);
        Engine.Load();
        Engine.Step(0);
        Report();
    }

    public void Frame(float dt)
    {
        if (Ended || paused) return;
        Engine.Step(dt);
        Report();
    }

    /// <summary>Game time passes in steps, faster than the clock (for tests).</summary>
    public void Advance(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += StepSeconds) Frame(Math.Min(StepSeconds, seconds - t));
    }

    /// <summary>Runs commands, one a line, with game time stepped.</summary>
    public void Run(string lines)
    {
        foreach (string l in lines.Split('\n')) Advance(Execute(l));
    }

    /// <summary>Runs one command; for 'wait' returns the seconds the caller lets pass.</summary>
    public float Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || Ended) return 0;
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "show": Show(arg); break;
            case "tap": Touch(arg, null); break;
            case "swipe": Touch(arg, words.Length > 2 ? words[2] : ""); break;
            case "type": Type(arg, words.Length > 2 ? words[2] : ""); break;
            case "wait":
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float s) && s >= 0) return s;
                output.WriteLine("usage: wait <seconds>");
                break;
            case "pause": paused = true; Engine.Pause(true); output.WriteLine("paused"); break;
            case "resume": paused = false; Engine.Pause(false); output.WriteLine("resumed"); break;
            case "quit": Quit(); break;
            default: output.WriteLine("unknown command: " + words[0] + " (show, tap, swipe, type, wait, pause, resume, quit)"); break;
        }
        Report();
        return 0;
    }

    public void Quit()
    {
        if (Ended) return;
        Ended = true;
        Engine.Quit();
        output.WriteLine("quit: saved");
    }

    GameObject Target(string path)
    {
        Transform t = string.IsNullOrEmpty(path) ? null : canvas.transform.Find(path.Trim('/'));
        if (t == null) { output.WriteLine("no such object: " + path); return null; }
        if (!t.gameObject.activeInHierarchy) { output.WriteLine("not shown: " + path); return null; }
        return t.gameObject;
    }

    /// <summary>A tap (pointer down, up, click) or, with a direction, a swipe across the object.</summary>
    void Touch(string path, string direction)
    {
        GameObject go = Target(path);
        if (go == null) return;
        if (paused) { output.WriteLine("paused: resume first"); return; }
        Vector2 at = go.transform.position;
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData { position = at }));
        if (direction != null)
        {
            float dx = direction == "left" ? -40 : direction == "right" ? 40 : 0;
            if (dx == 0) { output.WriteLine("usage: swipe <path> left|right"); return; }
            for (int i = 1; i <= 5; i++)
                Send<IDragHandler>(go, h => h.OnDrag(new PointerEventData { position = new Vector2(at.x + dx * i, at.y) }));
        }
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData { position = at }));
        if (direction == null) Send<IPointerClickHandler>(go, h => h.OnPointerClick(new PointerEventData { position = at }));
        output.WriteLine((direction == null ? "tapped " : "swiped " + direction + " ") + path);
    }

    /// <summary>As Unity's event system: the first object up from the target that handles the
    /// event gets it.</summary>
    static void Send<T>(GameObject go, Action<T> call)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            T[] handlers = t.gameObject.GetComponents<T>();
            if (handlers.Length == 0) continue;
            foreach (T h in handlers) Engine.Guard(() => call(h));
            return;
        }
    }

    void Type(string path, string text)
    {
        GameObject go = Target(path);
        InputField field = go == null ? null : go.GetComponent<InputField>();
        if (go != null && field == null) output.WriteLine("not an input field: " + path);
        if (field == null) return;
        field.text = text;
        Engine.Guard(() => field.onEndEdit.Invoke(text));
        output.WriteLine("typed into " + path);
    }

    void Show(string path)
    {
        GameObject root = path == null ? canvas : Target(path);
        if (root == null) return;
        Describe(root.transform);
        output.WriteLine("sound: " + (AudioSource.lastPlayed == null ? "none" : AudioSource.lastPlayed.name));
    }

    /// <summary>Each shown object with something to see, by the path that tap takes.</summary>
    void Describe(Transform t)
    {
        if (!t.gameObject.activeInHierarchy) return;
        string d = Details(t.gameObject);
        if (d.Length > 0 && t != canvas.transform) output.WriteLine(Engine.PathOf(t.gameObject).Substring(canvas.name.Length + 1) + d);
        for (int i = 0; i < t.childCount; i++) Describe(t.GetChild(i));
    }

    static string Details(GameObject go)
    {
        var parts = new List<string>();
        foreach (Component c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case Text text: if (text.text.Length > 0) parts.Add("\"" + text.text + "\""); Alpha(parts, text.color); break;
                case Image image:
                    if (image.sprite != null) parts.Add("sprite=" + image.sprite.name);
                    if (image.type == Image.Type.Filled) parts.Add("fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
                    Alpha(parts, image.color);
                    break;
                case RawImage raw: parts.Add("texture=" + (raw.texture == null ? "none" : raw.texture.name)); break;
                case Button button: parts.Add(button.interactable ? "[button]" : "[button off]"); break;
                case ButtonController bc: if (bc.interactableFlag != 1) parts.Add("[press off]"); break;
                case Toggle toggle: parts.Add("[tab " + (toggle.isOn ? "on" : "off") + (toggle.interactable ? "" : ", locked") + "]"); break;
                case InputField field: parts.Add("[input \"" + field.text + "\"]"); break;
                case Animator animator: if (animator.currentState != null) parts.Add("anim=" + animator.currentState); break;
            }
        }
        if (!parts.Any(p => p.StartsWith("[")) && go.GetComponents<IEventSystemHandler>().Length > 0) parts.Add("[tap]");
        return parts.Count == 0 ? "" : " " + string.Join(" ", parts);
    }

    static void Alpha(List<string> parts, Color color)
    {
        if (color.a < 1f) parts.Add("alpha=" + color.a.ToString("0.##", CultureInfo.InvariantCulture));
        else if (color.r < 1f) parts.Add("grey");
    }

    void Report()
    {
        for (; urlsShown < Application.openedURLs.Count; urlsShown++) output.WriteLine("opened: " + Application.openedURLs[urlsShown]);
        for (; errorsShown < Engine.Errors.Count; errorsShown++) output.WriteLine("error: " + Engine.Errors[errorsShown]);
    }
}
