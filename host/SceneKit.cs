// Small helpers the host's scene builders use to lay out objects the way a scene file would.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class SceneKit
{
    /// <summary>
    /// Parents with worldPositionStays false, so the new object keeps its zero local position and
    /// sits at the parent's origin; it is deactivated only after it has been parented.
    /// </summary>
    public static GameObject Go(string name, Transform parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        if (!active) g.SetActive(false);
        return g;
    }

    /// <summary>
    /// The position is set after parenting, so it is relative to the parent, or in world space when
    /// the parent is null.
    /// </summary>
    public static GameObject Go(string name, Transform parent, Vector3 localPosition)
    {
        GameObject g = Go(name, parent);
        g.transform.localPosition = localPosition;
        return g;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Go(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Adding a RectTransform turns the object into a UI element, like the objects under a Canvas
    /// in a scene file.
    /// </summary>
    public static GameObject Ui(string name, Transform parent = null, bool active = true)
    {
        GameObject g = Go(name, parent, active);
        g.AddComponent<RectTransform>();
        return g;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static Image Img(string name, Transform parent, bool active = true)
    {
        return Ui(name, parent, active).AddComponent<Image>();
    }

    /// <summary>A button with an Image, a Text child named "Text" and a click listener.</summary>
    public static Button Btn(string name, Transform parent, UnityAction onClick = null, string caption = null, bool active = true)
    {
        // The caption is a direct child named "Text", which callers reach with
        // transform.Find("Text"); a null caption makes no such child, but an empty string still
        // makes one.
        GameObject g = Ui(name, parent, active);
        g.AddComponent<Image>();
        Button b = g.AddComponent<Button>();
        if (caption != null) Label("Text", g.transform, caption);
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    public static Sprite Sprite(string name) { Sprite s = new Sprite(); s.name = name; return s; }
    /// <summary>
    /// Mono at 44100 Hz; the sample count is length times 44100, truncated, so 60 s gives 2646000
    /// samples.
    /// </summary>
    public static AudioClip Clip(string name, float length = 1f) { return AudioClip.Create(name, (int)(length * 44100), 1, 44100, false); }

    public static Sprite[] Sprites(string prefix, int count)
    {
        Sprite[] s = new Sprite[count];
        // Names count from zero, so Sprites("Sound", 2) gives Sound0 and Sound1.
        for (int i = 0; i < count; i++) s[i] = Sprite(prefix + i);
        return s;
    }

    public static GameObject[] Children(Transform parent, string prefix, int count)
    {
        GameObject[] list = new GameObject[count];
        // Unlike Sprites, these names count from one: prefix1 to prefixN.
        for (int i = 0; i < count; i++) list[i] = Go(prefix + (i + 1), parent);
        return list;
    }
}
