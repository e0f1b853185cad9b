using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Shared helpers the scene builders use to make objects in code (what Unity's scene files hold).
/// </summary>
public static class Build
{
    /// <summary>A scene object (or a prefab part when parent is a prefab).</summary>
    public static GameObject Obj(string name, GameObject parent = null, string tag = "Untagged", int layer = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        return Setup(go, parent, tag, layer, active);
    }

    /// <summary>A UI object: like Obj, with a RectTransform.</summary>
    public static GameObject Ui(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        return Setup(go, parent, "Untagged", 5, active);
    }

    static GameObject Setup(GameObject go, GameObject parent, string tag, int layer, bool active)
    {
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        go.tag = tag;
        go.layer = layer;
        if (!active)
            go.SetActive(false);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    /// <summary>A new object named name holding a T: Obj + Add.</summary>
    public static T New<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, "Untagged", 0, active).AddComponent<T>();
    }

    public static GameObject At(GameObject go, float x, float y, float z = 0)
    {
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    public static Text Label(string name, GameObject parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    public static TextMeshProUGUI Tmp(string name, GameObject parent, string text = "")
    {
        TextMeshProUGUI t = Ui(name, parent).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    public static Image Img(string name, GameObject parent, bool active = true)
    {
        Image i = Ui(name, parent, active).AddComponent<Image>();
        i.sprite = Resources.Load<Sprite>(name);
        return i;
    }

    /// <summary>A UI button object: Image + Button, with an optional Text child "Text".</summary>
    public static Button Btn(string name, GameObject parent, string text = null)
    {
        Image i = Img(name, parent);
        if (text != null)
            Label("Text", i.gameObject, text);
        return i.gameObject.AddComponent<Button>();
    }

    /// <summary>A sprite in the world at (x, y), with a blank placeholder sprite.</summary>
    public static SpriteRenderer Sprite(string name, GameObject parent, float x, float y, string tag = "Untagged", int layer = 0)
    {
        SpriteRenderer s = At(Obj(name, parent, tag, layer), x, y).AddComponent<SpriteRenderer>();
        s.sprite = Resources.Load<Sprite>(name);
        return s;
    }

    public static BoxCollider2D Box(GameObject go, float w, float h, bool trigger = false, float ox = 0, float oy = 0)
    {
        BoxCollider2D b = go.AddComponent<BoxCollider2D>();
        b.size = new Vector2(w, h);
        b.offset = new Vector2(ox, oy);
        b.isTrigger = trigger;
        return b;
    }

    /// <summary>A prefab root, kept out of the scene until instantiated.</summary>
    public static GameObject Prefab(string name, string tag = "Untagged", int layer = 0)
    {
        GameObject go = Engine.CreatePrefab(name);
        go.tag = tag;
        go.layer = layer;
        return go;
    }

    /// <summary>A prefab also returned by Resources.Load for path.</summary>
    public static GameObject Resource(string path, string name = null)
    {
        GameObject go = Prefab(name ?? path.Substring(path.LastIndexOf('/') + 1));
        Engine.RegisterResource(path, go);
        return go;
    }

    public static T Asset<T>(string name = null) where T : ScriptableObject
    {
        T a = ScriptableObject.CreateInstance<T>();
        a.name = name ?? typeof(T).Name;
        return a;
    }

    public static AudioClip Clip(string name)
    {
        return AudioClip.Create(name, 0, 1, 44100, false);
    }

    /// <summary>The main camera: tagged MainCamera, orthographic.</summary>
    public static Camera Cam(GameObject parent = null)
    {
        Camera c = At(Obj("Main Camera", parent, "MainCamera"), 0, 0, -10).AddComponent<Camera>();
        c.orthographic = true;
        c.orthographicSize = 5;
        return c;
    }

    /// <summary>The root of the scene's UI.</summary>
    public static GameObject Canvas(string name = "Canvas")
    {
        return Ui(name);
    }
}
