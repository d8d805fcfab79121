using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// One class, so that the tests share the engine's one scene in turn.
public class GameTests
{
    public GameTests() => Scene.Load();

    static void Play(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(1 / 60f, keys);
    }

    static List<GameObject> Named(string name) => Engine.InPlay.FindAll(o => o.name == name);

    static Vector2 At(GameObject o) => o.transform.position;

    [Fact]
    public void ArrowsSteerTheSubmarineInsideItsBox()
    {
        var submarine = GameObject.Find("Player");
        Play(30, KeyCode.RightArrow, KeyCode.UpArrow);
        Assert.Equal((-5f, 1.5f), (At(submarine).x, At(submarine).y));
        Play(6, KeyCode.LeftArrow, KeyCode.DownArrow);
        Assert.Equal(-6, At(submarine).x, 4);
        Assert.Equal(0.5, At(submarine).y, 4);
        Assert.Equal(-6 + 1 / 6.0, submarine.GetComponent<Submarine>().GetPlayerPos().x, 4);
    }

    [Fact]
    public void EachPressFiresOneShotAheadOfTheSubmarine()
    {
        Play(10, KeyCode.Space);
        Play(1);
        Play(1, KeyCode.M);
        var shots = Named("Shot");
        Assert.Equal(2, shots.Count);
        Assert.Equal(("Untagged", "projectile"), (shots[0].tag, shots[1].tag));
        Assert.Equal(-8 + 2 + 12 / 6.0, At(shots[0]).x, 4);
        Assert.Equal(-8 + 2 + 1 / 6.0, At(shots[1]).x, 4);
        Assert.Equal(-3 + 0.15, At(shots[1]).y, 4);
        Assert.Equal(10, shots[1].GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void WavesSendTheirEnemiesOneASecondAndStartOver()
    {
        int played = 0;
        foreach (var (frame, count, y) in new[] { (1, 1, 4f), (61, 2, 4f), (121, 3, -5f), (181, 4, 4f) })
        {
            Play(frame - 1 - played);
            Assert.Equal(count - 1, Named("Enemy").Count);
            Play(1);
            played = frame;
            var enemies = Named("Enemy");
            Assert.Equal(count, enemies.Count);
            Assert.Equal((9f, y), (At(enemies[^1]).x, At(enemies[^1]).y));
        }
    }

    [Fact]
    public void EnemyFollowsItsPathThenChargesThePlayerAndLeaves()
    {
        Play(20);
        var enemy = Named("Enemy")[0];
        Assert.Equal((7.2, 4), (Math.Round(At(enemy).x, 4), At(enemy).y));
        Play(30);
        var before = At(enemy);
        Play(1);
        var step = At(enemy) - before;
        Assert.Equal(0.05, Math.Sqrt(step.x * step.x + step.y * step.y), 4);
        Assert.True(step.y < 0);
        for (int i = 0; i < 400 && (At(enemy).x, At(enemy).y) != (-8, -3); i++) Play(1);
        Play(11);
        Assert.Contains(enemy, Engine.InPlay);
        Play(1);
        Assert.DoesNotContain(enemy, Engine.InPlay);
    }

    [Fact]
    public void SensorFlashesBlackAndRed()
    {
        var sensor = GameObject.Find("Sensor").GetComponent<SpriteRenderer>();
        foreach (var colour in new[] { Color.black, Color.red, Color.black })
        {
            Play(1);
            Assert.Equal(colour, sensor.color);
        }
    }

    [Fact]
    public void BackgroundScrollsByItsSpeedASecond()
    {
        Play(60);
        var offset = GameObject.Find("Background").GetComponent<Renderer>().material.mainTextureOffset;
        Assert.Equal((0.5, 0), (Math.Round(offset.x, 4), offset.y));
    }
}
