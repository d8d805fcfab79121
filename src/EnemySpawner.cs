/*
 * Spawns enemies wave after wave forever: Start repeats SpawnWave, which runs each WaveConfig in
 * list order and waits for its SpawnEnemy pass to end before the next wave begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [SerializeField] List<WaveConfig> waveConfigs;

    int index;

    IEnumerator Start()
    {
        while (true)//looping, but allows for things to be checked inside unity
        {
            yield return StartCoroutine(SpawnWave());
        }
    }

    IEnumerator SpawnWave()
    {
        for(int index = 0; index < waveConfigs.Count; index++)//for how many waves
        {
            var currentWave = waveConfigs[index];
            yield return StartCoroutine(SpawnEnemy(currentWave));
        }
    }

    IEnumerator SpawnEnemy(WaveConfig waveConfig)
    {
        for (int i = 0; i < waveConfig.GetMax(); i++)//(*max) amount of enemy per wave
        {
            Debug.Log("EnemySpawned");
            var enemy = Instantiate(waveConfig.GetEnemy(), waveConfig.GetPath()[0].transform.position, transform.rotation);
            // This runs right after Instantiate returns and before the new enemy's Start, which
            // reads the config to get its path.
            enemy.GetComponent<EnemyPathing>().SetWaveConfig(waveConfig);
            // One enemy per second, so a wave with max 3 lasts 3 seconds.
            yield return new WaitForSeconds(1f);
        }
    }

    void Update()
    {

    }
}
