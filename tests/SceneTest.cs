using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the engine's static scene and clock.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared scene. Objects are built inactive, their components' fields set,
/// then activated, as a scene is loaded.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Clear();
    }

    protected static GameObject Build(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// An active child, which wakes when its parent is activated.
    /// </summary>
    protected static GameObject Child(string name, GameObject parent)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// Sets a private serialized field, as the engine's scene loading does.
    /// </summary>
    protected static void Serialize(object component, string field, object value)
    {
        component.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, value);
    }

    protected static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
    {
        T component = go.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    protected static void RunFrames(float seconds, float deltaTime = .02f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += deltaTime)
        {
            EngineHost.Frame(deltaTime);
        }
    }

    /// <summary>
    /// What the engine's console shows while the action runs, errors included.
    /// </summary>
    protected static string Logged(Action action)
    {
        TextWriter output = Console.Out, error = Console.Error;
        var log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return log.ToString();
    }
}
