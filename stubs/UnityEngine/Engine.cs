// Stand-in for the Unity engine: its player loop, scene loading and serialized fields.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    internal static List<GameObject> objects = new();
    internal static List<Coroutine> coroutines = new();
    internal static double now;
    static HashSet<(Collider2D, Collider2D)> touching = new();

    public static List<GameObject> InPlay => objects.FindAll(o => o.active);

    // Empties the scene, so that a test can load it afresh.
    public static void Reset()
    {
        objects.Clear();
        coroutines.Clear();
        touching.Clear();
        now = 0;
        Input.held = Input.last = new();
    }

    // Sets a script's serialized field, as the engine's scene loading does.
    public static T Set<T>(this T target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        return target;
    }

    // One frame of the player loop, with its length and the keys held in it.
    public static void Frame(float deltaTime, params KeyCode[] held)
    {
        Time.deltaTime = deltaTime;
        now += deltaTime;
        (Input.last, Input.held) = (Input.held, new(held));
        var scripts = InPlay.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        foreach (var script in scripts.Where(s => !s.started))
        {
            script.started = true;
            if (Call(script, "Start") is IEnumerator routine) script.StartCoroutine(routine);
        }
        scripts.ForEach(s => Call(s, "Update"));
        foreach (var coroutine in coroutines.ToList())
        {
            if (!coroutine.owner.gameObject.active) coroutine.done = true;
            else if (!coroutine.done && !coroutine.Waiting) coroutine.Step();
        }
        coroutines.RemoveAll(c => c.done);
        foreach (var body in InPlay.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            body.transform.position = (Vector2)body.transform.position + body.velocity * deltaTime;
        // Colliders are circles of radius 0.5 around their objects; each new meeting is told once.
        var colliders = InPlay.Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToList();
        foreach (var a in colliders)
            foreach (var b in colliders)
            {
                var apart = (Vector2)a.transform.position - b.transform.position;
                if (a == b || apart.x * apart.x + apart.y * apart.y >= 1) touching.Remove((a, b));
                else if (touching.Add((a, b))) a.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => Call(s, "OnTriggerEnter2D", b));
            }
        objects.FindAll(o => o.destroyAt <= now).ForEach(o => o.active = false);
    }

    static object Call(MonoBehaviour script, string method, params object[] args) =>
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
}
