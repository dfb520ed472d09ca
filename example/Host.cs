using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the game: loads the scenes that Scenes builds and plays them from
/// typed commands that stand for the player's touches, keys and the physics' contacts.
/// </summary>
public static class Host
{
    public static void Load(string scene)
    {
        Engine.sceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
    }

    /// <summary>The loaded scene's object of that name, inactive ones included.</summary>
    public static GameObject Find(string name) => Engine.FindAny(name);

    public static void Frames(int count)
    {
        for (int i = 0; i < count && !Engine.quitRequested; i++) Engine.Frame();
    }

    /// <summary>Runs one command line; a line that names no command, object or method prints one error line.</summary>
    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            if (!Run(w)) Console.WriteLine("error: cannot do '" + line.Trim() + "'");
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("error: cannot do '" + line.Trim() + "'");
        }
        Engine.LoadPending();
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static bool Run(string[] w)
    {
        // The engine starts a scene's scripts before the player sees or touches anything.
        Engine.StartNew();
        GameObject first = w.Length > 1 ? Find(w[1]) : null;
        switch (w[0])
        {
            case "frames": Frames(int.Parse(w[1])); return true;
            case "key":
            case "unkey": Input.Set(Enum.Parse<KeyCode>(w[1]), w[0] == "key"); return true;
            case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0f); return true;
            case "press":
            case "release": Input.Set(0, w[0] == "press"); return true;
            case "prefs":
                foreach (var p in PlayerPrefs.Values.OrderBy(p => p.Key, StringComparer.Ordinal)) Console.WriteLine(p.Key + " = " + p.Value);
                return true;
            case "click": return first != null && w.Length >= 3 && Click(first, w[2], w.Length > 3 ? w[3] : null);
            case "enter":
            case "collide": return first != null && w.Length == 3 && Contact(first, Find(w[2]), w[0] == "enter");
            case "scroll":
                if (first == null) return false;
                foreach (var h in first.GetComponents<IScrollHandler>()) h.OnScroll(new PointerEventData { scrollDelta = new Vector2(0f, Number(w[2])) });
                return true;
            case "show":
                // A name may hold spaces, such as "Mavla Arrow(Clone)".
                first = Find(string.Join(" ", w.Skip(1)));
                if (first == null) return false;
                Show(first);
                return true;
        }
        return false;
    }

    /// <summary>
    /// A UI button's click: the public method of the object's component that has it, with the
    /// argument if given. A hidden object can't be clicked; an exception the method throws is
    /// logged, as the engine does.
    /// </summary>
    public static bool Click(GameObject target, string method, string argument = null)
    {
        if (!target.activeInHierarchy) return false;
        foreach (var c in target.GetComponents<Component>())
        {
            var m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
            if (m == null) continue;
            object[] args = argument == null ? null : new[] { Convert.ChangeType(argument, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                var result = m.Invoke(m.IsStatic ? null : c, args);
                if (result is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            return true;
        }
        return false;
    }

    /// <summary>Both objects get the contact message with the other's collider.</summary>
    public static bool Contact(GameObject a, GameObject b, bool trigger)
    {
        var ca = a?.GetComponent<Collider2D>();
        var cb = b?.GetComponent<Collider2D>();
        if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return false;
        if (trigger)
        {
            a.SendMessage("OnTriggerEnter2D", cb);
            b.SendMessage("OnTriggerEnter2D", ca);
        }
        else
        {
            a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b, collider = cb });
            b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a, collider = ca });
        }
        return true;
    }

    static bool Plain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Color);

    static void Show(GameObject g)
    {
        Console.WriteLine($"{g.name} active={g.activeInHierarchy} position={g.transform.position} scale={g.transform.localScale}");
        foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var parts = new System.Collections.Generic.List<string>();
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
                parts.AddRange(t.GetFields(flags).Where(f => Plain(f.FieldType)).Select(f => f.Name + "=" + f.GetValue(c)));
                parts.AddRange(t.GetProperties(flags).Where(p => Plain(p.PropertyType) && p.GetIndexParameters().Length == 0).Select(p => p.Name + "=" + p.GetValue(c)));
            }
            if (c is Graphic graphic) parts.Add("size=" + graphic.rectTransform.sizeDelta);
            if (c is Spine.Unity.SkeletonAnimation s)
                parts.AddRange(s.state.tracks.Select(t => $"track{t.Key}=[{string.Join(", ", t.Value)}]"));
            Console.WriteLine("  " + c.GetType().Name + " " + string.Join(" ", parts));
        }
    }
}
