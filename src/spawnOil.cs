/*
 * Spawns oil at the spawner's pose on start, then again every 300 seconds, resetting the timer so
 * the check stays true and the cycle repeats.
 */
using UnityEngine;

public class spawnOil : MonoBehaviour
{
    public GameObject oil;
    private float timerSpawnOil = 300;

    void Start()
    {
        Instantiate(oil, transform.position, transform.rotation);
        timerSpawnOil = 300;
    }

    void Update()
    {
        if (timerSpawnOil > 0)
        {
            timerSpawnOil -= Time.deltaTime;
            if (timerSpawnOil <= 0)
            {
                Instantiate(oil, transform.position, transform.rotation);
                timerSpawnOil = 300;
                
            }

        }
    }
}
