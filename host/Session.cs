// Plays the Unity host's part: loads a scene by name, runs frames at a fixed step and turns typed
// commands into the player's touches.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Session
{
    /// <summary>
    /// Fixed frame length in seconds, so one second of game time is 30 frames.
    /// </summary>
    public const float Step = 1f / 30f;
    readonly StringBuilder output = new StringBuilder();

    public Session(string scene)
    {
        Engine.Reset();
        // Engine log lines go into the same buffer as Say, so Do returns both in the order they
        // happened.
        Engine.Log = line => output.Append("log: ").Append(line).Append('\n');
        Scenes.Register();
        Engine.LoadScene(scene);
        // One frame is stepped right after loading, so a new session starts with the scene already
        // stepped once.
        Frames(1);
    }

    public string Scene { get { return Engine.ActiveScene; } }

    /// <summary>Runs one typed command and returns what it printed.</summary>
    public string Do(string line)
    {
        string[] p = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0) return "";
        // The argument is everything after the command word, so names with spaces stay whole: "tap
        // Play Button" gives "Play Button".
        string arg = line.Trim().Substring(p[0].Length).Trim();
        switch (p[0])
        {
            case "tap": Pointer(arg, true, true, true); break;
            case "down": Pointer(arg, true, false, false); break;
            case "up": Pointer(arg, false, true, false); break;
            case "slide":
                {
                    // The last word is the value and everything before it is the name: "slide
                    // Music Volume 0.5" sets slider "Music Volume" to 0.5.
                    string name = arg.Substring(0, arg.LastIndexOf(' '));
                    Slider s = Find(name)?.GetComponent<Slider>();
                    if (s == null) Say("no slider " + name);
                    else s.value = Num(p[p.Length - 1]);
                    Frames(1);
                    break;
                }
            case "stick":
                {
                    // Only a shown stick can be held, but a finger lets go of a hidden one too.
                    TCKJoystick j = TCKJoystick.myScript;
                    float x = Num(p[1]), y = Num(p[2]);
                    if (j == null || (x != 0 || y != 0) && !(j.gameObject.activeInHierarchy && OnScreen(j.gameObject))) Say("the joystick is hidden");
                    else TCKJoystick.SetValue(x, y);
                    Frames(1);
                    break;
                }
            case "drag": Drag(Num(p[1]), Num(p[2])); break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true));
                Frames(1);
                break;
            // Seconds are turned into frames, at least one: "wait 2" runs 60 frames, and "wait
            // 0.01" rounds 0.3 down to 0 but still runs one.
            case "wait": Frames(Mathf.Max(1, Mathf.RoundToInt(Num(p[1]) / Step))); break;
            case "show": Show(); break;
            case "quit": Engine.Log("quit"); break;
            default: Say("unknown command " + p[0]); break;
        }
        // The buffer is emptied after reading, so each call returns only what that one command
        // printed.
        string text = output.ToString();
        output.Clear();
        return text;
    }

    public void Frames(int n)
    {
        // Stepping stops as soon as a quit has been requested, so a long wait ends early after a
        // quit.
        for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Step(Step);
    }

    void Say(string text) { output.Append(text).Append('\n'); }
    /// <summary>
    /// Invariant culture makes "0.5" parse the same whatever the machine's locale is.
    /// </summary>
    static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    /// <summary>The active object of that name (or path), a clickable one first.</summary>
    public static GameObject Find(string name)
    {
        // A name matches either exactly or as the end of the object's path: "Panel/Play" matches
        // "/Canvas/Panel/Play", and the leading "/" keeps "ay" from matching "Play".
        List<GameObject> found = Engine.Objects.Where(g => g.activeInHierarchy && OnScreen(g) && (g.name == name || PathOf(g).EndsWith("/" + name))).ToList();
        // An object with any event handler wins, so a tap reaches a clickable object rather than a
        // same-named label; otherwise the first match in Engine.Objects order is used.
        return found.FirstOrDefault(g => g.GetComponents<IEventSystemHandler>().Length > 0) ?? found.FirstOrDefault();
    }

    /// <summary>Not scaled to nothing, not under a switched-off canvas, and not on a page parked off-screen: the
    /// game's pop-up effects park a closed page at x = -1500 or 1500 on its canvas.</summary>
    public static bool OnScreen(GameObject g)
    {
        // Every ancestor is checked as well, so a zero scale or disabled canvas anywhere above the
        // object hides it.
        for (Transform t = g.transform; t != null; t = t.parent)
        {
            if (t.localScale.x == 0f || t.localScale.y == 0f || t.GetComponent<Canvas>() is Canvas c && !c.enabled) return false;
            // Only direct children of a canvas are tested, so a page at local x 1500 or -1500
            // hides everything inside it.
            if (t.parent != null && t.parent.GetComponent<Canvas>() != null && Mathf.Abs(t.localPosition.x) >= 1500f) return false;
        }
        return true;
    }

    static string PathOf(GameObject g)
    {
        // Builds the path recursively from the root down, as in "/Canvas/Panel/Play".
        return g.transform.parent == null ? "/" + g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
    }

    void Pointer(string name, bool down, bool up, bool click)
    {
        GameObject g = Find(name);
        if (g == null) { Say("no active object " + name); return; }
        Graphic[] graphics = g.GetComponents<Graphic>();
        // A touch is refused only when the object has graphics and none takes raycasts; an object
        // with no Graphic still gets the events. A frame is still run so every command moves time
        // on.
        if (graphics.Length > 0 && graphics.All(x => !x.raycastTarget)) { Say(name + " takes no touches"); Frames(1); return; }
        PointerEventData data = new PointerEventData(EventSystem.current);
        // The object stays marked as under the pointer until a command that lifts the finger, so
        // after "down" it stays marked until a later "up" or "tap".
        if (EventSystem.current != null) EventSystem.current.pointerOverGameObject = g;
        if (down) foreach (IPointerDownHandler h in g.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
        if (up) foreach (IPointerUpHandler h in g.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
        if (click) foreach (IPointerClickHandler h in g.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
        Frames(1);
        if (EventSystem.current != null && up) EventSystem.current.pointerOverGameObject = null;
    }

    /// <summary>A one-finger drag from the right half of the screen, over a few frames.</summary>
    void Drag(float dx, float dy)
    {
        const int steps = 6;
        // The finger starts at 70% of the screen width and half its height.
        Vector2 start = new Vector2(Screen.width * 0.7f, Screen.height * 0.5f);
        // The drag is split into six equal moves: "drag 120 -60" moves 20, -10 each frame.
        Vector2 delta = new Vector2(dx / steps, dy / steps);
        // The drag is one Began, six Moved and one Ended touch, eight frames in all.
        Input.SetTouches(new Touch { fingerId = 0, position = start, phase = TouchPhase.Began });
        Frames(1);
        for (int i = 1; i <= steps; i++)
        {
            Input.SetTouches(new Touch { fingerId = 0, position = start + delta * i, phase = TouchPhase.Moved });
            Frames(1);
        }
        Input.SetTouches(new Touch { fingerId = 0, position = start + delta * steps, phase = TouchPhase.Ended });
        Frames(1);
    }

    void Show()
    {
        Say("scene: " + Engine.ActiveScene);
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && OnScreen(g)))
        {
            Text t = g.GetComponent<Text>();
            // Line breaks become " / " so each text stays on one output line.
            if (t != null && t.enabled && t.text.Trim().Length > 0) Say("text " + g.name + ": " + t.text.Replace("\n", " / "));
        }
        List<string> buttons = Engine.Objects.Where(g => g.activeInHierarchy && OnScreen(g) && g.GetComponent<Button>() != null && g.GetComponent<Button>().interactable)
            .Select(g => g.name).ToList();
        Say("buttons: " + string.Join(", ", buttons));
        BulletCamera cam = UnityEngine.Object.FindObjectOfType<BulletCamera>();
        // Aim hints are printed only when a BulletCamera exists and the character is in
        // first-person view.
        if (cam == null || !StaticVariables._bISCharacterInFPS) return;
        // In the aim view: the drag that turns the aim onto each target in sight, and onto the boards that open a wheel or a door.
        foreach (GameObject g in GameObject.FindGameObjectsWithTag("Target").Concat(UnityEngine.Object.FindObjectsOfType<OpenWheelDoor>().Select(b => b.gameObject))
            .Concat(UnityEngine.Object.FindObjectsOfType<RevealTargetShot>().Select(b => b.gameObject)))
        {
            Vector3 d = g.transform.position - cam.transform.position;
            // Yaw is measured around the vertical axis from +z and pitch above the horizontal,
            // both in degrees.
            float yaw = Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, pitch = Mathf.Atan2(d.y, new Vector2(d.x, d.z).magnitude) * Mathf.Rad2Deg;
            // The yaw gap from cam.rotationX is taken the short way round by DeltaAngle and scaled
            // by Screen.width/180; the pitch gap from cam.rotationY is scaled by Screen.height/90.
            // For example, a 45 degree yaw gap on a 1280-wide screen prints 320.
            Say(string.Format(CultureInfo.InvariantCulture, "aim {0}: drag {1:0} {2:0}", g.name,
                Mathf.DeltaAngle(cam.rotationX, yaw) * Screen.width / 180f, (pitch - cam.rotationY) * Screen.height / 90f));
        }
    }
}
