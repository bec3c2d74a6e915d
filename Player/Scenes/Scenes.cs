/*
 * The build list: each scene's builder lays out what placeholders can't stand for (the objects
 * carrying the game's scripts, their fields, button wiring, tags, parents and children, starting
 * scales, and where the colliders that meet stand). A builder is a method SceneN of this class.
 */
using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Lays out build index n and prints "scene n"; false where the scene isn't laid out here.</summary>
    public static bool Build(int n)
    {
        MethodInfo builder = typeof(Scenes).GetMethod("Scene" + n, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        if (builder == null)
        {
            Engine.Log("scene " + n + " is not laid out here");
            return false;
        }
        Engine.Log("scene " + n);
        builder.Invoke(null, null);
        return true;
    }

    /// <summary>A new object at x, y (local to the parent where one is given).</summary>
    static GameObject Obj(string name, float x = 0f, float y = 0f, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>An object carrying one of the game's scripts.</summary>
    static T Script<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>A tk2d button wired to send its messages to target; an argument goes with them where given.</summary>
    static tk2dButton Button(string name, GameObject target, string down, string up, string click, float x = 0f, float y = 0f, GameObject parent = null, int? argument = null)
    {
        tk2dButton button = Obj(name, x, y, parent).AddComponent<tk2dButton>();
        button.Wire(target, down, up, click);
        button.sendArgument = argument.HasValue;
        button.argument = argument ?? 0;
        return button;
    }

    /// <summary>A box collider on the object, a trigger where asked.</summary>
    static BoxCollider Box(GameObject go, bool trigger, float width = 1f, float height = 1f)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.isTrigger = trigger;
        box.size = new Vector3(width, height, 1f);
        return box;
    }
}
