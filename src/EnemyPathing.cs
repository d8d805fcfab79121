using System.Collections.Generic;
using UnityEngine;

public class EnemyPathing : MonoBehaviour
{
    [SerializeField] GameObject Player;

    List<Transform> points;

    WaveConfig waveConfig;

    int index, moveSpeed;

    // Start is called before the first frame update
    void Start()
    {
        points = waveConfig.GetPath();
        transform.position = points[index].transform.position;
    }

    void Pather()
    {
        // Integer division truncates, e.g. a speed of 25 gives 2 units a second and anything
        // under 10 gives 0; charging below uses a fixed step of 0.05 per frame.
        moveSpeed = waveConfig.GetMoveSpeed() / 10;
        if (index < points.Count-1)//if index is smaller than points count - 1 to prevent out of bounds statement
        {
            transform.position = Vector2.MoveTowards(transform.position, points[index].transform.position, moveSpeed * Time.deltaTime);
        }
        // MoveTowards lands exactly on the target once within a step, so exact equality does
        // become true.
        if (transform.position.x == points[index].transform.position.x && transform.position.y == points[index].transform.position.y)
        {
            index++;
        }
        // Charging starts once the second to last point is passed, so the last point is only a
        // bound for the loop above.
        if (index > points.Count - 2)
        {
            Charge();
        }

    }

    public void Charge()
    {
        // Looks the player up by object name each frame; an object named "Player" must exist,
        // since Find returns null otherwise.
        Vector2 player = GameObject.Find("Player").transform.position;
        transform.position = Vector2.MoveTowards(transform.position, player, 0.05f);
        if (transform.position.x == player.x && transform.position.y == player.y)
        {
            Destroy(gameObject, 0.2f);
        }
    }

    void Update()
    {
        Pather();
    }


    public void SetWaveConfig(WaveConfig waveConfig)
    {
        this.waveConfig = waveConfig;
    }
}
