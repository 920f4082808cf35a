// A plain stand-in for the Unity engine, not Unity itself: only the members the scripts in src/ call,
// and, in Engine, the host's part (the scene's objects, one frame, the scene asked for).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class SerializeField : Attribute { }

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
}

public class Transform
{
    /// <summary>
    /// Position is a field here, so position.x can be assigned directly; in Unity position is a
    /// property returning a copy, and such an assignment does not compile.
    /// </summary>
    public Vector3 position;

    public void Translate(float x, float y, float z)
    {
        position.x += x;
        position.y += y;
        position.z += z;
    }
}

public class Sprite
{
    public string name;
}

public class GameObject
{
    public string name;
    public Transform transform = new Transform();
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        foreach (var component in components)
            if (component is T found)
                return found;
        return default;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    internal bool started;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
    public bool flipX, flipY;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
}

public class Animator : Component
{
    Dictionary<string, float> floats = new Dictionary<string, float>();
    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.GetValueOrDefault(name);
}

public enum KeyCode { A, D, LeftArrow, RightArrow, LeftShift }

public static class Input
{
    // The keys the host holds down.
    public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

    public static bool GetKey(KeyCode key) => keys.Contains(key);

    // Only the Horizontal axis exists here.
    public static float GetAxisRaw(string axis) =>
        (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
}

public static class Mathf
{
    public static float Abs(float f) => Math.Abs(f);
}

public static class Random
{
    static System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Application
{
    public static int targetFrameRate;
}

public static class Debug
{
    /// <summary>
    /// Writes to standard output, which the tests capture, instead of to Unity's console log.
    /// </summary>
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Engine
{
    public static List<GameObject> objects = new List<GameObject>();
    public static string loadedScene;

    // One frame at 1/60 s: each script's Start once, then every Update, then each body moves by its velocity.
    public static void Frame()
    {
        foreach (var method in new[] { "Start", "Update" })
            foreach (var gameObject in objects)
                foreach (var component in gameObject.components)
                    if (component is MonoBehaviour script && (method == "Update" || !script.started))
                    {
                        script.started = true;
                        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
                    }
        // Bodies move by velocity/60 after every Update; Unity steps physics on its own fixed
        // timestep before Update.
        foreach (var gameObject in objects)
            if (gameObject.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                gameObject.transform.Translate(body.velocity.x / 60f, body.velocity.y / 60f, 0);
    }
}
