/*
 * Drives the game from text. Run splits a line into a verb and its arguments, and Do turns the
 * verb into Engine input calls (touches, keys, mouse, pause, scene loads) followed by frame steps.
 * The reply is a one-line status or, for show, a list of visible texts, panels and sprites. Setup
 * must run once after Engine.Reset and before the first Run. Run compares Engine.Exceptions before
 * and after each command, so exceptions raised inside frames or pressed methods are counted in the
 * reply.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// The host's command layer: turns a typed line into the touches, keys and button presses a player
/// makes, runs the frames they need and answers with a short text.
/// </summary>
public static class Commands
{
    /// <summary>Set once `quit` has run.</summary>
    public static bool Quit;

    /// <summary>Registers the scenes in build order and loads scene 0 (Engine.Reset is the caller's).</summary>
    public static void Setup()
    {
        Quit = false;
        // The order here is the build order, so GamePlay, registered third, is the scene 2 that
        // `load 2` opens.
        Engine.RegisterScene("Splash", SplashScene.Make);
        Engine.RegisterScene("Tutorial", TutorialScene.Make);
        Engine.RegisterScene("GamePlay", GamePlayScene.Make);
        Engine.RegisterScene("Shop", ShopScene.Make);
        Engine.RegisterScene("Extras", ExtrasScene.Make);
        Engine.LoadScene(0);
        // One frame runs so scene 0 has started before the first command arrives.
        Engine.Frame();
    }

    public static string Run(string line)
    {
        // A null separator splits on any whitespace and drops empty entries, so "  press  PlayBtn
        // click" gives press, PlayBtn, click; a blank line gives an empty reply.
        string[] a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0)
            return "";
        int errors = Engine.Exceptions.Count;
        string reply;
        try
        {
            // Only the verb is lowercased; arguments keep their case because object and method
            // names are matched exactly.
            reply = Do(a[0].ToLowerInvariant(), a.Skip(1).ToArray());
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            // A missing argument (IndexOutOfRange), an unreadable number (Format) or an unknown
            // key or enum name (Argument) ends here; other exception types go to the caller.
            reply = "cannot read: " + line.Trim();
        }
        if (Engine.Exceptions.Count > errors)
            reply += "\n! " + (Engine.Exceptions.Count - errors) + " exception(s), see stderr";
        return reply;
    }

    static string Do(string cmd, string[] a)
    {
        switch (cmd)
        {
            case "frames":
                Engine.Frames(int.Parse(a[0]));
                return Status();
            case "wait":
                // Seconds become frames at 60 per second, rounded: `wait 1.5` runs 90 frames.
                Engine.Frames((int)Math.Round(float.Parse(a[0], CultureInfo.InvariantCulture) * 60));
                return Status();
            case "show":
                return Show();
            case "press":
                // Words after the method name join into one argument, so `press X SetName Red
                // Team` passes "Red Team".
                return Press(a[0], a[1], a.Length > 2 ? string.Join(" ", a.Skip(2)) : null);
            case "swipe":
                float dy = a[0] == "up" ? 100 : -100;
                // Each touch phase gets its own frame so scripts reading input see Began, then
                // Moved 100 pixels vertically, then Ended in turn; two more frames let the
                // reaction run.
                Engine.Touch(TouchPhase.Began, new Vector2(640, 400));
                Engine.Frame();
                Engine.Touch(TouchPhase.Moved, new Vector2(640, 400 + dy));
                Engine.Frame();
                Engine.Touch(TouchPhase.Ended, new Vector2(640, 400 + dy));
                Engine.Frames(2);
                return Status();
            case "drag":
                RectTransform dragged = GameObject.Find(a[0]).GetComponent<RectTransform>();
                // The amount is added to the current anchored x rather than replacing it, and 30
                // frames let components react.
                dragged.anchoredPosition += new Vector2(float.Parse(a[1], CultureInfo.InvariantCulture), 0);
                Engine.Frames(30);
                return Status();
            case "key":
                Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), a[0], true));
                Engine.Frame();
                return Status();
            case "mouse":
                // The move counts as a click only when the third word is exactly click.
                Engine.Mouse(new Vector3(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture), 0), a.Length > 2 && a[2] == "click");
                Engine.Frame();
                return Status();
            case "pause":
            case "resume":
                Engine.ApplicationPause(cmd == "pause");
                Engine.Frame();
                return Status();
            case "quit":
                Engine.Frame();
                Engine.ApplicationQuit();
                Quit = true;
                return "bye";
            case "load":
                int index;
                if (int.TryParse(a[0], out index))
                    Engine.LoadScene(index);
                else
                    SceneManager.LoadScene(a[0]);
                Engine.Frames(2);
                return Status();
            case "network":
                Engine.NetworkOn = a[0] == "on";
                return "network " + a[0];
        }
        return "unknown command: " + cmd;
    }

    static string Status()
    {
        return Engine.ActiveSceneName + " t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Calls the public method on a component of the active object (or, for "click", its Button's
    /// On Click), then runs a frame.
    /// </summary>
    static string Press(string name, string method, string arg)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
            return "no active object " + name;
        Action call = null;
        // Components are searched in the order GetComponents returns them. The first public
        // instance method with that name and arity (none without an argument, one with) wins, and
        // overloads that differ only by parameter type are not told apart.
        foreach (Component c in go.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m != null)
            {
                object[] args = arg == null ? new object[0] : new[] { Parse(arg, m.GetParameters()[0].ParameterType) };
                // The call is deferred so its exception lands in the catch below rather than in
                // Run.
                call = () => m.Invoke(c, args);
                break;
            }
        }
        Button button = go.GetComponent<Button>();
        // click falls back to the Button only when no component has its own method of that name.
        if (call == null && button != null && method == "click")
            call = button.onClick.Invoke;
        if (call == null)
            return "no method " + method + " on " + name;
        try
        {
            call();
        }
        catch (Exception e)
        {
            // Invoke wraps the method's exception in TargetInvocationException, so the inner one
            // is recorded; onClick.Invoke throws directly.
            Exception inner = e is TargetInvocationException ? e.InnerException : e;
            Engine.Exceptions.Add(inner);
            Debug.LogException(inner);
        }
        Engine.Frame();
        return Status();
    }

    static object Parse(string s, Type t)
    {
        if (t == typeof(string))
            return s;
        if (t.IsEnum)
            return Enum.Parse(t, s, true);
        // Everything else converts in invariant culture, so "1.5" reads as a float and "true" as a
        // bool whatever the machine locale.
        return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
    }

    /// <summary>What the screen shows: texts, open panels and the sprites in the camera's view.</summary>
    static string Show()
    {
        StringBuilder texts = new StringBuilder(), panels = new StringBuilder(), sprites = new StringBuilder();
        Camera cam = Camera.main;
        foreach (GameObject root in Engine.SceneRoots)
            Walk(root.transform, root.name, cam, texts, panels, sprites);
        return "scene " + Engine.ActiveSceneName + " (" + Engine.ActiveSceneIndex + ") t=" + Time.time.ToString("0.00", CultureInfo.InvariantCulture)
            + "\n" + texts + "panels:" + panels + "\nsprites:" + sprites;
    }

    static void Walk(Transform t, string path, Camera cam, StringBuilder texts, StringBuilder panels, StringBuilder sprites)
    {
        GameObject go = t.gameObject;
        // An inactive object hides its whole subtree, so nothing below it is listed.
        if (!go.activeInHierarchy)
            return;
        string n = go.name.ToLowerInvariant();
        // Panels are recognized only by name, case-insensitively: MenuPanel, AreaPopup and
        // DailyBonusPopup all count.
        if (n.Contains("panel") || n.Contains("pnl") || n.Contains("popup"))
            panels.Append(' ').Append(go.name);
        Text text = go.GetComponent<Text>();
        TMP_Text tmp = go.GetComponent<TMP_Text>();
        // A legacy Text wins over a TextMeshPro text on the same object, and a disabled component
        // counts as absent.
        string s = text != null && text.enabled ? text.text : tmp != null && tmp.enabled ? tmp.text : null;
        if (!string.IsNullOrEmpty(s))
            texts.Append(path).Append(": \"").Append(s.Replace("\n", "\\n")).Append("\"\n");
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        Vector3 p = t.position;
        // Without a main camera every position counts as the centre of the view, so every enabled
        // sprite is listed.
        Vector3 v = cam != null ? cam.WorldToViewportPoint(p) : new Vector3(0.5f, 0.5f);
        if (sr != null && sr.enabled && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1)
            sprites.Append(' ').Append(go.name).Append('(').Append(p.x.ToString("0.0", CultureInfo.InvariantCulture)).Append(',').Append(p.y.ToString("0.0", CultureInfo.InvariantCulture)).Append(')');
        for (int i = 0; i < t.childCount; i++)
            Walk(t.GetChild(i), path + "/" + t.GetChild(i).name, cam, texts, panels, sprites);
    }
}
