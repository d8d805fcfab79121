/*
 * Asset, made from the Create menu under Wave, holding one wave's settings: the enemy prefab, the
 * path object whose children are waypoints, the enemy count and the move speed.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Wave")]
public class WaveConfig : ScriptableObject
{
    [SerializeField] GameObject Enemy;

    [SerializeField] GameObject Path;
    public int GetMax()
    {
        return max;
    }
    [SerializeField] int max;//how many enemies in 1 wave
    public int GetLives()
    {
        return lives;
    }
    [SerializeField] int lives;
    [SerializeField] float random;

    /// <summary>
    /// Builds a new list on each call from Path's direct children in hierarchy order, so waypoint
    /// order follows child order and grandchildren are skipped.
    /// </summary>
    public List<Transform> GetPath()
    {
        List<Transform> pointList = new List<Transform>();
        foreach (Transform child in Path.transform)
        {
            pointList.Add(child);
        }
        return pointList;
    }
    [SerializeField] int moveSpeed;

    [SerializeField] float spawnTime;

    public GameObject GetEnemy()
    {
        return Enemy;
    }

    public int GetMoveSpeed()
    {
        return moveSpeed;
    }

    public float GetRandom()//used for random placement
    {
        return random;
    }

    public float GetSpawnTime()
    {
        return spawnTime;
    }
}
