// The host: does the Unity player's part. It builds the scenes, runs the frames and hands the
// commands read from standard input to the scripts as input.
using System;
using System.Globalization;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The stick that a "stick" command pressed and has not let go. It decides whether the next
    /// stick command sends a pointer-down first and whether "stick release" sends a pointer-up.
    /// Start clears it, and a stick in a newly loaded scene never equals it, so that stick is
    /// pressed afresh.
    /// </summary>
    static Joystick held;

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    // A new start of the player, at scene 0.
    public static void Start()
    {
        // The scene list is static and outlives Engine.Reset, so the scenes are registered only on
        // the first start; a second Register would append the four builders again.
        if (SceneManager.scenes.Count == 0) Scenes.Register();
        Engine.Reset();
        // Tweens made with DOTween.To have no target, so destroying the objects would not stop
        // them; clearing them keeps the last run's tweens out of the new one.
        DOTween.Clear();
        held = null;
        Application.LoadLevel(0);
        Step();
    }

    // One frame; when it loads a scene, one more, so that the scene has started.
    static void Step()
    {
        // SceneManager.LoadPending is the last step of Engine.Frame, so a scene loads at the end
        // of a frame; the second frame is the one whose StartDue runs the new scene's Start
        // methods.
        int loads = SceneManager.loadCount;
        Engine.Frame();
        if (SceneManager.loadCount != loads) Engine.Frame();
    }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Command(string line)
    {
        // Runs of spaces count as one, and arg rejoins the rest with single spaces, so "tap  Score
        // Arrow" gives "Score Arrow". A blank line does nothing, not even a frame.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string arg = string.Join(" ", w.Skip(1));
        try
        {
            switch (w[0])
            {
                case "scene":
                    if (int.TryParse(arg, out int index)) Application.LoadLevel(index);
                    else Application.LoadLevel(arg);
                    break;
                case "tap": Tap(arg); break;
                case "stick": Stick(w); break;
                case "click": Input.Click(new Vector2(F(w[1]), F(w[2]))); break;
                case "key": Input.PressKey(Enum.Parse<KeyCode>(arg)); break;
                case "swipe": Input.Swipe(new Vector2(F(w[1]), F(w[2]))); break;
                // These two return before Step. wait runs its own frames, rounded at 60 a second:
                // "wait 0.5" is 30 frames and "wait 0.001" is none. show only reports.
                case "wait": Engine.Run(F(arg)); return;
                case "show": Show(); return;
                default: throw new FormatException();
            }
            Step();
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // Several inputs reach this line: a missing word, a bad number, an unknown command or
            // an unknown key name for Enum.Parse. Each prints the usage and skips Step, so no
            // frame runs.
            Console.WriteLine("commands: scene NAME|INDEX, tap NAME, stick X Y, stick release, click X Y, key NAME, swipe DX DY, wait SECONDS, show");
        }
    }

    // As the event system would: the button's onClick, if it is active and interactable.
    static void Tap(string name)
    {
        // The name must match exactly, and Scenes.Btn names each button after its label. onClick
        // is invoked directly, so no position is involved and a button off the screen can still be
        // tapped.
        Button b = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name && b.enabled);
        if (b == null) Console.WriteLine($"no button {name} on screen");
        else if (!b.interactable) Console.WriteLine($"{name} is not interactable");
        else b.onClick.Invoke();
    }

    // Presses the stick at its centre and drags it by X,Y pixels, or lets it go.
    static void Stick(string[] w)
    {
        Joystick j = UnityEngine.Object.FindObjectsOfType<Joystick>().FirstOrDefault();
        if (j == null) { Console.WriteLine("no joystick on screen"); return; }
        // Offsets are in pixels from the background's centre. With the 200-pixel background from
        // Scenes, "stick 100 0" gives a VariableJoystick its full right (input 1,0, angle -90),
        // and "stick 50 0" gives input 0.5.
        Vector2 centre = j.background.position;
        if (w[1] == "release")
        {
            if (held == j) j.OnPointerUp(new PointerEventData { position = centre });
            held = null;
            return;
        }
        if (held != j) j.OnPointerDown(new PointerEventData { position = centre });
        held = j;
        // The position is absolute, not added to the last drag: "stick 50 0" then "stick 0 50"
        // moves the handle from right to straight up.
        j.OnDrag(new PointerEventData { position = centre + new Vector2(F(w[1]), F(w[2])) });
    }

    // UI on the canvas counts in screen pixels; the world's objects count as shown.
    static bool OnScreen(Component c) => c.transform.root.name != "Canvas" || new Rect(0, 0, Screen.width, Screen.height).Contains(c.transform.position);

    static string Where(Transform t, Sprite s)
    {
        Vector3 e = t.eulerAngles;
        return $"{(s != null ? $" ({s.name})" : "")} at {(Vector2)t.position} " + (e.x == 0 && e.y == 0 ? $"angle {e.z:0.#}" : $"rotation {e}");
    }

    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevel} {SceneManager.scenes[Application.loadedLevel].name}");
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.color.a > 0 && OnScreen(t))) Console.WriteLine($"text {t.name}: {t.text}");
        Console.WriteLine("buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Button>().Where(OnScreen).Select(b => b.name)));
        // GUI.drawn is emptied just before each frame's OnGUI calls, so this lists what the last
        // frame drew.
        foreach (string d in GUI.drawn) Console.WriteLine("gui " + d);
        GameObject p = GameObject.FindWithTag("Player");
        if (p != null)
        {
            SpriteRenderer look = p.GetComponentsInChildren<SpriteRenderer>().FirstOrDefault();
            Console.WriteLine($"player at {(Vector2)p.transform.position} heading {p.transform.eulerAngles.z:0.#}, sprite {look?.sprite?.name ?? "none"}");
        }
        if (PlaneController.instance != null)
        {
            PlaneController c = PlaneController.instance;
            Console.WriteLine($"plane: health {c.health}, ammo {c.ammo}, score {c.score}, kills {c.enemykilled}");
        }
        foreach (SpriteRenderer r in UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.sprite != null)) Console.WriteLine($"sprite {r.name}{Where(r.transform, r.sprite)}");
        foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>().Where(i => i.enabled && i.color.a > 0 && OnScreen(i))) Console.WriteLine($"image {i.name}{Where(i.transform, i.sprite)}");
        Console.WriteLine($"camera at {Camera.main.transform.position}, cursor {(Cursor.visible ? "shown" : "hidden")}");
    }
}
