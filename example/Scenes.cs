using System;
using UnityEngine;

/// <summary>
/// Builds the game's scenes in code: the objects, their components and the values that the
/// engine's editor would have set, wired as the scripts expect. There is no art.
/// </summary>
public static partial class Scenes
{
    public static bool Build(string name)
    {
        if (name == "MainMenu") MainMenu();
        else if (name == "World") World();
        else if (name.StartsWith("Level1.")) Runner();
        else if (name.StartsWith("Level2.")) Crawl();
        else if (name.StartsWith("Level3.")) Tanaji();
        else if (name.StartsWith("Level4.")) Baji();
        else if (name.StartsWith("Level5.")) Archery();
        else if (name.StartsWith("Level6.")) SecondRunner();
        else if (name.StartsWith("Level") && name.EndsWith("Final")) VilPatta();
        else return false;
        return true;
    }

    /// <summary>A new object, under the parent if given, at the position.</summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.SetParent(parent.transform);
        g.transform.position = new Vector3(x, y, 0f);
        g.SetActive(active);
        return g;
    }

    /// <summary>Adds the component and sets its values, as the editor does before the scene starts.</summary>
    static T Add<T>(this GameObject g, Action<T> values = null) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        values?.Invoke(c);
        return c;
    }

    /// <summary>Sets a serialized field that the script keeps private.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(target, value);
}
