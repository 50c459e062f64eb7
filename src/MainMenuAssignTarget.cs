/*
 * Keeps one target alive for a racer: at start, and whenever no Enemy-tagged object remains, it
 * spawns a random prefab at a random point and makes it this object's Competitor target.
 */
using UnityEngine;

public class MainMenuAssignTarget : MonoBehaviour
{

    public GameObject[] allNPC;
    public GameObject[] spawningPointsAndMovementPoints;
    int npcIndex;
    int spawnPointIndex;

    // Use this for initialization
    void Start()
    {
        SpawnEnemy();
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameObject.FindWithTag("Enemy"))
        {
            SpawnEnemy();
        }
    }


    void SpawnEnemy()
    {
        // Integer Random.Range excludes the max, so both indices stay within their arrays.
        npcIndex = Random.Range(0, allNPC.Length);
        spawnPointIndex = Random.Range(0, spawningPointsAndMovementPoints.Length);

        GameObject enemy = Instantiate(allNPC[npcIndex], spawningPointsAndMovementPoints[spawnPointIndex].transform.position, spawningPointsAndMovementPoints[spawnPointIndex].transform.rotation);
        if (enemy)
        {
            GetComponent<Competitor>().Target = enemy.transform;
        }
    }
}
