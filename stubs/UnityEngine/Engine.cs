// Stand-in for the Unity engine: what the scripts call, and the frame loop the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public static Vector3 zero => new();
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 back => new(0, 0, -1);
    public static Vector3 left => new(-1, 0, 0);
    public static Vector3 right => new(1, 0, 0);
    public Vector3 normalized => N.Vector3.Normalize(this);

    public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
    public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
    public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
    public static Vector3 operator *(Vector3 a, float f) => (N.Vector3)a * f;
    public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);

    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 velocity, float smoothTime)
    {
        float spring = 2 / smoothTime, damping = 1 + spring * Time.deltaTime;
        velocity = (velocity + (target - current) * spring * spring * Time.deltaTime) * (1 / (damping * damping));
        return current + velocity * Time.deltaTime;
    }

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion(float x, float y, float z, float w)
{
    public float x = x, y = y, z = z, w = w;

    public static implicit operator N.Quaternion(Quaternion q) => new(q.x, q.y, q.z, q.w);
    public static implicit operator Quaternion(N.Quaternion q) => new(q.X, q.Y, q.Z, q.W);
    public static Quaternion operator *(Quaternion a, Quaternion b) => (N.Quaternion)a * (N.Quaternion)b;
    public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
    /// <summary>
    /// Only the yaw about y is kept here, so the height of the target is ignored. Unity's
    /// LookRotation also pitches toward it.
    /// </summary>
    public static Quaternion LookRotation(Vector3 forward) => N.Quaternion.CreateFromAxisAngle(N.Vector3.UnitY, MathF.Atan2(forward.x, forward.z));
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Slerp(a, b, Math.Clamp(t, 0, 1));
}

public record struct Ray(Vector3 origin, Vector3 direction)
{
    public Vector3 GetPoint(float distance) => origin + direction * distance;
}

public struct Plane(Vector3 normal, Vector3 point)
{
    public bool Raycast(Ray ray, out float enter)
    {
        enter = N.Vector3.Dot(point - ray.origin, normal) / N.Vector3.Dot(ray.direction, normal);
        return enter > 0;
    }
}

public class Object
{
    public string name;

    public static void Destroy(GameObject obj, float t = 0) => obj.removeAt = Math.Min(obj.removeAt, Time.time + t);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        // Only the object's own components are cloned, each shallowly. Children are not copied,
        // unlike Unity, which also clones the child hierarchy.
        var copy = new GameObject(original.name) { tag = original.tag, components = new() };
        original.components.ForEach(c => c.CopyTo(copy));
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf = true;
    internal bool started;
    internal float removeAt = float.MaxValue;
    internal List<Component> components = new();
    internal List<(IEnumerator routine, float time)> routines = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public GameObject gameObject => this;
    public Transform transform => GetComponent<Transform>();
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
    public T AddComponent<T>() where T : Component, new() => (T)new T().CopyTo(this);

    public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.tag == tag && g.activeInHierarchy);
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    internal Component CopyTo(GameObject owner)
    {
        var copy = (Component)MemberwiseClone();
        copy.gameObject = owner;
        owner.components.Add(copy);
        return copy;
    }
}

public class Transform : Component
{
    public Transform parent;
    public Vector3 localPosition;
    public Quaternion localRotation = N.Quaternion.Identity;

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : Inverse(parent.rotation) * value;
    }

    public Vector3 forward => rotation * Vector3.forward;

    public void Translate(Vector3 translation) => position += rotation * translation;
    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);

    static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);
}

public class MonoBehaviour : Component
{
    public void StartCoroutine(IEnumerator routine) => Engine.Step(gameObject, routine);
}

public class Camera : Component
{
    public float fieldOfView = 60, pixelWidth = 800, pixelHeight = 600;

    /// <summary>
    /// With no active object tagged "MainCamera" this throws a NullReferenceException, whereas
    /// Unity's Camera.main returns null.
    /// </summary>
    public static Camera main => GameObject.FindWithTag("MainCamera").GetComponent<Camera>();

    public Ray ScreenPointToRay(Vector3 pos)
    {
        float scale = MathF.Tan(fieldOfView * MathF.PI / 360) * 2 / pixelHeight;
        var view = new Vector3((pos.x - pixelWidth / 2) * scale, (pos.y - pixelHeight / 2) * scale, 1);
        return new Ray(transform.position, (transform.rotation * view).normalized);
    }
}

public class Collider : Component
{
    public bool enabled = true, isTrigger;
    /// <summary>
    /// Every collider here is an axis-aligned box sized on the base class, and its rotation is
    /// ignored in Overlap. In Unity, size belongs to BoxCollider.
    /// </summary>
    public Vector3 size = new(1, 1, 1);
}

public class Rigidbody : MonoBehaviour
{
    public Vector3 velocity;

    /// <summary>
    /// Only the velocity is integrated here, with no gravity, unlike Unity's default Rigidbody.
    /// </summary>
    void Update() => transform.position += velocity * Time.deltaTime;
}

public record Collision(Collider collider, GameObject gameObject);

public record WaitForSeconds(float seconds);

public static class Time
{
    public static float deltaTime, time, timeScale = 1;
}

public enum KeyCode { W, A, S, D, Escape, Mouse0, Mouse1 }

public static class Input
{
    public static HashSet<KeyCode> held = new(), pressed = new();
    public static Vector3 mousePosition;

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    public static bool GetMouseButtonDown(int button) => pressed.Contains(KeyCode.Mouse0 + button);
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Engine
{
    public static List<GameObject> scene = new();
    static HashSet<(Collider, Collider)> contacts = new();

    public static void Reset()
    {
        scene.Clear();
        contacts.Clear();
        Time.time = 0;
        Time.timeScale = 1;
    }

    public static void Frame(float step)
    {
        Time.time += Time.deltaTime = step * Time.timeScale;
        var fresh = scene.FindAll(g => g.activeInHierarchy && !g.started);
        fresh.ForEach(g => { g.started = true; Send(g, "Awake"); });
        fresh.ForEach(g => Send(g, "Start"));
        Physics();
        scene.FindAll(g => g.activeInHierarchy).ForEach(g => Send(g, "Update"));
        foreach (var g in scene.FindAll(g => g.activeInHierarchy))
        {
            foreach (var r in g.routines.FindAll(r => r.time <= Time.time))
            {
                g.routines.Remove(r);
                Step(g, r.routine);
            }
        }
        scene.FindAll(g => g.removeAt <= Time.time).ForEach(Remove);
        Input.pressed.Clear();
    }

    internal static void Step(GameObject owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            owner.routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }
    }

    static void Send(GameObject obj, string message, params object[] args)
    {
        foreach (var b in obj.components.OfType<MonoBehaviour>())
        {
            b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
        }
    }

    static void Physics()
    {
        var colliders = scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        var now = (from a in colliders from b in colliders where a.gameObject != b.gameObject && Overlap(a, b) select (a, b)).ToHashSet();
        foreach (var (a, b) in now.Union(contacts))
        {
            string kind = a.isTrigger || b.isTrigger ? "Trigger" : "Collision";
            string phase = !contacts.Contains((a, b)) ? "Enter" : now.Contains((a, b)) ? "Stay" : "Exit";
            // Solid contacts send only OnCollisionEnter here, while Unity also sends Stay and
            // Exit. No Rigidbody is needed for any message, whereas Unity requires one on at least
            // one side.
            if (kind == "Trigger" || phase == "Enter")
            {
                Send(a.gameObject, "On" + kind + phase, kind == "Trigger" ? b : new Collision(b, b.gameObject));
            }
        }
        contacts = now;
    }

    static bool Overlap(Collider a, Collider b)
    {
        var gap = N.Vector3.Abs(a.transform.position - b.transform.position) * 2 - (N.Vector3)(a.size + b.size);
        return gap.X < 0 && gap.Y < 0 && gap.Z < 0;
    }

    static void Remove(GameObject obj)
    {
        scene.Remove(obj);
        scene.FindAll(g => g.transform.parent == obj.transform).ForEach(Remove);
    }
}
