// Stand-in for the Unity engine: scene, clock and coroutines in memory.
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;
    public static Object FindObjectOfType(Type type) => GameObject.scene.SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
    /// <summary>
    /// Position and rotation are ignored and no components are copied, so the clone is an empty
    /// GameObject named after the original plus "(Clone)"; Unity copies the original object with
    /// its components.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => new GameObject(original.name + "(Clone)");
    public static void Destroy(Object target, float delay = 0) => Time.At(delay, () => GameObject.scene.Remove((GameObject)target));
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    internal List<Component> components = new();
    public string tag;

    public GameObject(string name) { this.name = name; scene.Add(this); }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SendMessage(string methodName, object value = null)
    {
        // Only non-public instance methods are found, and an object without the method is skipped
        // silently; Unity also calls public methods and by default reports an error when no
        // component has the method.
        foreach (var component in components)
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic)
                ?.Invoke(component, value == null ? null : [value]);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform = new();
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
            Time.At(((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
    }
}

public static class Time
{
    static float time;
    static PriorityQueue<Action, float> due = new();
    internal static void At(float delay, Action run) => due.Enqueue(run, time + delay);

    public static void Advance(float seconds)
    {
        float end = time + seconds;
        while (due.TryPeek(out var run, out var at) && at <= end)
        {
            due.Dequeue();
            time = at;
            run();
        }
        time = end;
    }
}

public class Rigidbody : Component
{
    public float mass = 1;
    public bool useGravity;
    public Vector3 velocity;
    /// <summary>
    /// The mode is ignored and the force is added straight to velocity, unlike Unity.
    /// </summary>
    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
}

public static class Vector3Magnitude
{
    extension(Vector3 vector) { public float magnitude => vector.Length(); }
}

public class Transform { public Vector3 up = Vector3.UnitY; }
public class Collider : Component { public bool enabled = true; }
public class BoxCollider : Collider { }
public class Renderer : Component { public bool enabled = true; }
public enum ForceMode { Acceleration }
public struct Quaternion { public static Quaternion identity; }
public struct ContactPoint { public Vector3 point; }
public class Collision { public GameObject gameObject; public ContactPoint[] contacts; public Vector3 relativeVelocity; }
public record WaitForSeconds(float seconds);
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Handheld { public static void Vibrate() => Console.WriteLine("Handheld vibrated"); }

public static class PlayerPrefs
{
    static Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}
