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

    // Fires once, then plays until no shot is left in play.
    static void Fire(KeyCode key)
    {
        Play(1, key);
        for (int i = 0; i < 99 && Named("Shot").Count > 0; i++) Play(1);
    }

    [Fact]
    public void ArrowsSteerTheSubmarineInsideItsBox()
    {
        var submarine = GameObject.Find("Player");
        // The test expects both axes to stop at their bounds: six later frames move the submarine
        // by exactly 1 on each axis, which 30 frames would have exceeded.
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
        // Space is held for ten frames but counts as one press, since GetKeyDown needs the key up
        // in the frame before; the empty frame lets M be a new press.
        Play(10, KeyCode.Space);
        Play(1);
        Play(1, KeyCode.M);
        var shots = Named("Shot");
        Assert.Equal(2, shots.Count);
        Assert.Equal(("Untagged", "projectile"), (shots[0].tag, shots[1].tag));
        // Both shots start 2 ahead of the submarine and move 1/6 per frame: the Space shot in all
        // 12 frames from the one it was fired in, the M shot only in its own.
        Assert.Equal(-8 + 2 + 12 / 6.0, At(shots[0]).x, 4);
        Assert.Equal(-8 + 2 + 1 / 6.0, At(shots[1]).x, 4);
        Assert.Equal(-3 + 0.15, At(shots[1]).y, 4);
    }

    [Fact]
    public void WavesSendTheirEnemiesOneASecondAndStartOver()
    {
        int played = 0;
        // Each tuple is a frame, the enemy count after it and the newest enemy's y. Wave one sends
        // two from (9, 4) at frames 1 and 61, wave two one from (9, -5) at 121, and wave one
        // starts again at 181.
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
        // A step of 0.05 in one frame of 1/60 s is 3 units a second.
        Assert.Equal(0.05, Math.Sqrt(step.x * step.x + step.y * step.y), 4);
        Assert.True(step.y < 0);
        // Moves on until the enemy reaches the player's spot; the cap of 400 frames keeps a stuck
        // enemy from hanging the test.
        for (int i = 0; i < 400 && (At(enemy).x, At(enemy).y) != (-8, -3); i++) Play(1);
        // The enemy is expected to stay in play for 11 more frames and leave on the 12th.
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
        // Rounding absorbs the float error of adding sixty steps of 1/60.
        Assert.Equal((0.5, 0), (Math.Round(offset.x, 4), offset.y));
    }

    [Fact]
    public void TaggedShotExplodesOnAHitAndAnUntaggedOneVanishes()
    {
        Fire(KeyCode.M);
        Assert.Empty(Named("Shot"));
        var explosion = Assert.Single(Named("Explosion"));
        // The shot flies at y -2.85 and meets the squid at (0, -3) once dx² + 0.15² < 1, that is
        // dx < 0.989; x = -6 + k/6 first passes -0.989 at k = 31, giving -0.83.
        Assert.Equal((-0.83, -2.85), (Math.Round(At(explosion).x, 2), Math.Round(At(explosion).y, 2)));
        Play(17);
        Assert.Contains(explosion, Engine.InPlay);
        Play(1);
        Assert.Empty(Named("Explosion"));
        Fire(KeyCode.Space);
        Assert.Empty(Named("Shot"));
        Assert.Empty(Named("Explosion"));
    }

    [Fact]
    public void ShredderExplodesTaggedObjectsAndStays()
    {
        // A second of up arrow brings the shot's line near the shredder at (4, 1.5).
        Play(60, KeyCode.UpArrow);
        Fire(KeyCode.M);
        // Play(18) after this lets both explosions leave play before the untagged shot is fired.
        Assert.Equal(2, Named("Explosion").Count); // the shot's own and the shredder's
        Assert.NotNull(GameObject.Find("Shredder"));
        Play(18);
        Fire(KeyCode.Space);
        Assert.Empty(Named("Explosion"));
    }

    [Fact]
    public void SquidTakesARandomColourOnEachHit()
    {
        UnityEngine.Random.InitState(1); // Range then gives 1, 0, 2, 4, 3
        var squid = GameObject.Find("Squid");
        squid.transform.position = new Vector2(9, 4); // the first enemy stays on it for frames: one hit
        // The first Range value goes to the enemy's hit, so the four shots take the next four.
        Play(5);
        squid.transform.position = new Vector2(0, -3);
        foreach (var colour in new[] { Color.red, Color.green, Color.cyan, Color.yellow })
        {
            Fire(KeyCode.Space);
            Assert.Equal(colour, squid.GetComponent<SpriteRenderer>().color);
        }
    }
}
