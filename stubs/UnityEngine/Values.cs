// Stand-in for the Unity engine: the values, maths, time, input and log the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
    public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    public static implicit operator Vector3(Vector2 v) => new() { x = v.x, y = v.y };

    // Lands exactly on the target once it is within one step.
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
    {
        var to = target - current;
        var distance = (float)System.Math.Sqrt(to.x * to.x + to.y * to.y);
        return distance <= maxDistanceDelta ? target : current + to * (maxDistanceDelta / distance);
    }

    public override string ToString() => $"({x:0.00}, {y:0.00})";
}

public struct Vector3
{
    public float x, y, z;
}

public struct Quaternion { }

public struct Color
{
    public float r, g, b;

    public Color(float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);

    public static readonly Color black = new(0, 0, 0), red = new(1, 0, 0), green = new(0, 1, 0),
        yellow = new(1, 0.92f, 0.016f), cyan = new(0, 1, 1), grey = new(0.5f, 0.5f, 0.5f);

    public override string ToString() => $"RGB({r}, {g}, {b})";
}

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
}

public static class Random
{
    static System.Random random = new();

    /// <summary>
    /// Seeds System.Random, so a seed yields other numbers than Unity's generator.
    /// </summary>
    public static void InitState(int seed) => random = new(seed);

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Debug
{
    public static void Log(object message) => System.Console.WriteLine(message);
}

public static class Time
{
    public static float deltaTime;
}

public enum KeyCode { Space, M, UpArrow, DownArrow, LeftArrow, RightArrow }

public static class Input
{
    // The keys held in this frame, and in the frame before.
    internal static HashSet<KeyCode> held = new(), last = new();

    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);

    public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);

    /// <summary>
    /// Gives -1, 0 or 1 at once and reads any name but "Horizontal" as vertical; Unity eases
    /// keyboard axes and throws for an unset axis.
    /// </summary>
    public static float GetAxis(string axisName) => axisName == "Horizontal"
        ? Held(KeyCode.RightArrow) - Held(KeyCode.LeftArrow)
        : Held(KeyCode.UpArrow) - Held(KeyCode.DownArrow);

    static int Held(KeyCode key) => held.Contains(key) ? 1 : 0;
}
