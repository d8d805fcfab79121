// Builds the game's scene, as the engine would load it; the program and the tests both load it.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
    public static void Load()
    {
        // Reset comes first because each new GameObject adds itself to the engine's list, so
        // loading twice would double the scene.
        Engine.Reset();
        // Prefabs stay inactive, so the player loop never runs their scripts; only copies made by
        // Instantiate play.
        var explosion = Prefab("Explosion");
        var enemy = Prefab("Enemy");
        enemy.AddComponent<EnemyPathing>();
        enemy.AddComponent<Collider2D>();

        var player = Place("Player", -8, -3);
        // Set writes non-public instance fields by reflection, so each name must match a field of
        // that script exactly or GetField gives null and SetValue throws.
        player.AddComponent<Submarine>().Set("projectile", Shot("projectile", explosion)).Set("projectile2", Shot("Untagged", explosion));

        // Waves run in list order: two enemies along y 4, then one along y -5.
        Place("Spawner", 0, 0).AddComponent<EnemySpawner>().Set("waveConfigs", new List<WaveConfig>
        {
            Wave(enemy, 2, new(9, 4), new(5, 4), new(2, 4)),
            Wave(enemy, 1, new(9, -5), new(5, -5), new(2, -5)),
        });

        var squid = Place("Squid", 0, -3);
        squid.AddComponent<Squid>();
        squid.AddComponent<SpriteRenderer>();
        squid.AddComponent<Collider2D>();
        var shredder = Place("Shredder", 4, 1.5f);
        shredder.AddComponent<ProjectileShred>().Set("Explosion", explosion);
        shredder.AddComponent<Collider2D>();

        var sensor = Place("Sensor", -8, 4);
        sensor.AddComponent<Sensor>();
        sensor.AddComponent<SpriteRenderer>();
        var background = Place("Background", 0, 0);
        background.AddComponent<Scroller>().Set("scrollSpeed", 0.5f);
        background.AddComponent<Renderer>();
    }

    static GameObject Place(string name, float x, float y)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector2(x, y);
        return o;
    }

    // Prefabs are out of play until Instantiate copies them.
    static GameObject Prefab(string name, float x = 0, float y = 0)
    {
        var o = Place(name, x, y);
        o.SetActive(false);
        return o;
    }

    static GameObject Shot(string tag, GameObject explosion)
    {
        var shot = Prefab("Shot");
        // The tests show the "projectile" shot exploding on a hit and the "Untagged" one
        // vanishing.
        shot.tag = tag;
        shot.AddComponent<Projectile>().Set("Explosion", explosion);
        shot.AddComponent<Rigidbody2D>();
        shot.AddComponent<Collider2D>();
        return shot;
    }

    static WaveConfig Wave(GameObject enemy, int max, params Vector2[] points)
    {
        var path = Prefab("Path");
        // Points are inactive prefabs kept as children of the path in the order given, which is
        // the order the enemy visits them.
        foreach (var point in points) Prefab("Point", point.x, point.y).transform.SetParent(path.transform);
        return new WaveConfig().Set("Enemy", enemy).Set("Path", path).Set("max", max).Set("moveSpeed", 60);
    }
}
