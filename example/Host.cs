// The host's commands, one a line:
//   wait S                     run S seconds of frames
//   click OBJECT METHOD [ARG]  call a public method of a script on the active object OBJECT, as a
//                              button wired to it would (ARG: a number or an object's name)
//   key Escape                 the Back key, for one frame
//   press OBJECT / release OBJECT   pointer enter / exit on OBJECT (joystick, fire button)
//   touch X Y / touch          one touch at screen pixel X, Y / lift it
//   background / foreground    the app leaves / comes back
//   show [OBJECT]              the active objects as a tree, then the sounds played since the last show
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    // Buttons whose click reaches a script on another object, as the inspector wires them.
    public static readonly Dictionary<GameObject, MonoBehaviour> Wires = new Dictionary<GameObject, MonoBehaviour>();
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        Engine.Log = output;
        Scenes.Register();
    }

    // Loads the first scene and runs its first frames, as the engine starts the game.
    public void Start()
    {
        Engine.Start(0);
        Engine.Frame();
        Engine.Frame();
    }

    public bool Execute(string line)
    {
        string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        switch (words[0])
        {
            case "quit": return false;
            case "wait": Engine.Run(Number(words[1])); return true;
            case "show": Show(words.Length > 1 ? words[1] : null); return true;
            case "click": if (words.Length >= 3) Click(words[1], words[2], words.Length > 3 ? words[3] : null); else output.WriteLine("click OBJECT METHOD [ARG]"); break;
            case "key": Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1])); break;
            case "press": Pointer(words[1], true); break;
            case "release": Pointer(words[1], false); break;
            case "touch":
                if (words.Length == 3) Engine.SetTouches(new Vector2(Number(words[1]), Number(words[2])));
                else Engine.SetTouches();
                break;
            case "background": Engine.ApplicationPause(true); break;
            case "foreground": Engine.ApplicationPause(false); break;
            default: output.WriteLine("unknown command: " + words[0]); return true;
        }
        Engine.Frame();
        return true;
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    GameObject Active(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) output.WriteLine("no active object named " + name);
        return go;
    }

    void Click(string objectName, string method, string argument)
    {
        GameObject go = Active(objectName);
        if (go == null) return;
        Button button = go.GetComponent<Button>();
        if (button != null && (!button.enabled || !button.interactable))
        {
            output.WriteLine(objectName + ": its button is off; the click does nothing");
            return;
        }
        var scripts = go.GetComponents<MonoBehaviour>().ToList();
        if (Wires.TryGetValue(go, out MonoBehaviour wired)) scripts.Add(wired);
        int count = argument == null ? 0 : 1;
        foreach (MonoBehaviour script in scripts)
        {
            MethodInfo m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
            if (m == null) continue;
            object[] args = count == 0 ? new object[0] : new[] { Argument(argument, m.GetParameters()[0].ParameterType) };
            if (count == 1 && args[0] == null) { output.WriteLine("no object named " + argument); return; }
            Engine.Call(script, method, args);
            return;
        }
        output.WriteLine(objectName + " has no public method " + method + (count == 1 ? " taking one argument" : ""));
    }

    static object Argument(string word, Type type)
    {
        if (type == typeof(int)) return int.Parse(word, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return Number(word);
        if (type == typeof(bool)) return bool.Parse(word);
        if (type == typeof(string)) return word;
        return Engine.AllObjects().FirstOrDefault(o => o.name == word);
    }

    void Pointer(string objectName, bool enter)
    {
        GameObject go = Active(objectName);
        if (go == null) return;
        foreach (Component c in go.GetComponents<Component>())
        {
            if (enter && c is IPointerEnterHandler e) e.OnPointerEnter(new PointerEventData());
            if (!enter && c is IPointerExitHandler x) x.OnPointerExit(new PointerEventData());
        }
    }

    void Show(string objectName)
    {
        IEnumerable<GameObject> roots;
        if (objectName == null) roots = Engine.Roots();
        else
        {
            GameObject go = Active(objectName);
            if (go == null) return;
            roots = new[] { go };
        }
        foreach (GameObject go in roots) Show(go, 0);
        output.WriteLine("sounds: " + (Engine.Played.Count == 0 ? "none" : string.Join(", ", Engine.Played)));
        Engine.Played.Clear();
    }

    void Show(GameObject go, int depth)
    {
        if (!go.activeInHierarchy) return;
        Vector3 p = go.transform.position;
        string line = new string(' ', depth * 2) + go.name + " " + new Vector2(p.x, p.y);
        float angle = go.transform.eulerAngles.z;
        if (Mathf.Abs(angle) > 0.01f) line += " rot=" + (angle > 180 ? angle - 360 : angle).ToString("0.0", CultureInfo.InvariantCulture);
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Text t && t.enabled) line += " text=\"" + t.text.Replace("\n", "\\n") + "\"";
            if (c is Image i && i.enabled)
                line += " image=" + (i.sprite != null ? i.sprite.name : "none") + (i.fillAmount < 1 ? " fill=" + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
                    + (i.color != Color.white ? " color=" + i.color : "");
            if (c is Button b) line += " button=" + (!b.enabled ? "disabled" : b.interactable ? "on" : "not-interactable");
            if (c is SpriteRenderer s && s.sprite != null) line += " sprite=" + s.sprite.name;
            if (c is Animator a && a.CurrentState != null) line += " anim=" + a.CurrentState;
        }
        output.WriteLine(line);
        foreach (Transform child in go.transform) Show(child.gameObject, depth + 1);
    }
}
