/*
 * Places coins along a track by stepping a probe along x and casting a ray forward, spawning a
 * coin at each hit tagged track. With the timer at 0.001 every fixed step takes one probe step,
 * then moves the spawner back to its start. At five coins or fewer left, a 300-second countdown
 * restores the count and restarts the offsets.
 */
using UnityEngine;

public class spawnCoin : MonoBehaviour
{
    public GameObject coin;
    private RaycastHit[] hits;
    public int Kol_coin;
    private int coinProv;
    public int[] distSpawn;
    private int posSum;
    private int stepX;
    private float repeatSpawnTimer = 300;
    private float timer = 0.001f;
    private Vector3 startPos;

    void Start()
    {
        repeatSpawnTimer = 300;
        coinProv = Kol_coin;
        posSum = 0;
        startPos = transform.position;
    }

    void FixedUpdate()
    {
        // Earlier coins stay; a reset places a new set from the first offset again.
        if (Kol_coin <= 5)
        {
            
            repeatSpawnTimer -= Time.deltaTime;
            if (repeatSpawnTimer <= 0)
            {
                repeatSpawnTimer = 300;
                Kol_coin = coinProv;
                posSum = 0;

            }
        }
        if (Kol_coin > 0)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                // The integer Random.Range leaves out its upper bound, so distSpawn needs two
                // entries and steps run from distSpawn[0] to distSpawn[1] minus 1.
                stepX = Random.Range(distSpawn[0], distSpawn[1]);
                // posSum holds the earlier steps, as the spawner goes back to its start after each
                // step, so with steps of 10 the offsets are 10, 20, 30 and so on.
                Vector3 pos = new Vector3(transform.position.x + stepX + posSum, transform.position.y, transform.position.z);
                hits = Physics.RaycastAll(pos, transform.forward, 1000);
                for (var i = 0; i < hits.Length; i++)
                {
                    RaycastHit hit = hits[i];
                    if (hit.transform.tag == "track")
                    {
                        if (Kol_coin > 0)
                        {
                            Quaternion rot = this.coin.transform.rotation;
                            Instantiate(this.coin, hit.point, rot);
                            Kol_coin--;
                        }
                    }
                }
                transform.position = pos;
                posSum += stepX;
                timer = 0.001f;
            }
            if (timer > 0)
            {
                transform.position = startPos;
            }
        }
    }
}
