// Stand-in for the Unity engine: the members that src/ calls and that the host, example/, needs. No physics or rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject(string name = "GameObject")
{
    readonly List<Component> components = new();
    public string name = name, tag = "Untagged";
    public bool activeSelf = true;

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    Component AddComponent(Type type)
    {
        foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
        var component = (Component)Activator.CreateInstance(type);
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    // Calls the method of that name, private or not, on each component that has one.
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToArray()) component.Receive(methodName, value);
    }
}

public class Component
{
    public GameObject gameObject;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    internal void Receive(string methodName, object value)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class MonoBehaviour : Component
{
    // Calls the method at Time.time + time, then every repeatRate seconds, each at the nearest fixed step.
    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        float next = Time.time + time;
        Action check = () => { for (; next <= Time.time + Time.fixedDeltaTime / 2; next += repeatRate) Receive(methodName, null); };
        Time.onStep.Add(check);
        check();
    }
}

// The clock, moved on by the host one fixed step at a time.
public static class Time
{
    public static float fixedDeltaTime = 0.02f, time;
    internal static readonly List<Action> onStep = new();

    public static void Step()
    {
        time += fixedDeltaTime;
        foreach (var action in onStep.ToArray()) action();
    }
}

public class Collider : Component
{
    public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Rigidbody : Component
{
    public Vector3 velocity;

    // A force over one fixed step on a mass of 1.
    public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
}

public class AudioClip { }

public class AudioSource : Component
{
    public bool isPlaying;

    public void Play() => isPlaying = true;
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

public static class Application
{
    public static string loadedLevelName;
    public static bool hasQuit;

    public static void LoadLevel(string name) => loadedLevelName = name;
    public static void Quit() => hasQuit = true;
}

public class RequireComponent(Type type) : Attribute
{
    public readonly Type type = type;
}

public record struct Vector3(float x, float y, float z)
{
    public static readonly Vector3 back = new(0, 0, -1), forward = new(0, 0, 1), right = new(1, 0, 0);
    public static Vector3 operator *(Vector3 v, float d) => new(v.x * d, v.y * d, v.z * d);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}
