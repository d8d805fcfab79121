// Stand-in for the Unity engine: the objects, components and coroutines the game's scripts use.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object
{
    // An active copy of the prefab and of its components with their field values.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var component in original.components.Skip(1))
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            if (clone is MonoBehaviour script) script.started = false;
            copy.components.Add(clone);
        }
        return copy;
    }

    // The object leaves play at the end of the frame in which t seconds have passed.
    public static void Destroy(GameObject obj, float t = 0) => obj.destroyAt = System.Math.Min(obj.destroyAt, Engine.now + t);
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public Transform transform;
    internal List<Component> components = new();
    internal bool active = true;
    internal double destroyAt = double.PositiveInfinity;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => active = value;

    public static GameObject Find(string name) => Engine.InPlay.Find(o => o.name == name);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component, IEnumerable
{
    public Vector3 position;
    public Quaternion rotation;
    readonly List<Transform> children = new();

    public void SetParent(Transform parent) => parent.children.Add(this);

    public IEnumerator GetEnumerator() => children.GetEnumerator();
}

public class MonoBehaviour : Component
{
    internal bool started;

    // Runs the routine at once up to its first yield; the player loop goes on with it.
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var coroutine = new Coroutine { owner = this, routine = routine };
        Engine.coroutines.Add(coroutine);
        coroutine.Step();
        return coroutine;
    }

    public void StopAllCoroutines() => Engine.coroutines.ForEach(c => c.done |= c.owner == this);
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator routine;
    internal Coroutine waiter;
    internal bool done;

    internal bool Waiting => routine.Current switch
    {
        WaitForSeconds wait => Engine.now < wait.until,
        Coroutine inner => !inner.done,
        _ => false,
    };

    // Goes on to the next yield; a routine that ends hands on to the one that waits for it.
    internal void Step()
    {
        if (!routine.MoveNext())
        {
            done = true;
            if (waiter is { done: false }) waiter.Step();
        }
        else if (routine.Current is Coroutine inner) inner.waiter = this;
    }
}

public class WaitForSeconds
{
    internal double until;
    public WaitForSeconds(float seconds) => until = Engine.now + seconds;
}

public class ScriptableObject : Object { }
public class Renderer : Component { public Material material = new(); }
public class Material { public Vector2 mainTextureOffset; }
public class SpriteRenderer : Component { public Color color = new(1, 1, 1); }
public class Rigidbody2D : Component { public Vector2 velocity; }
public class Collider2D : Component { }
public class SerializeFieldAttribute : System.Attribute { }
public class CreateAssetMenuAttribute : System.Attribute { public string menuName; }
