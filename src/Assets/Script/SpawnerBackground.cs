using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerBackground : MonoBehaviour
{
    public ShipMovement ShipScript;
    public GameObject Background;
    public float height;
    public float time;
    public float distance;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnObject(time));
    }

    // Update is called once per frame
    void Update()
    {
    }

    public IEnumerator SpawnObject(float time)
    {
        // isDead is only checked between waits, and WaitForSeconds uses scaled time, so the loop
        // sits suspended while time is frozen.
        while (!ShipScript.isDead)
        {
            // Spawns at x = distance with a random y in [-height, height].
            Instantiate(Background, new Vector3(distance, Random.Range(-height, height), 0), Quaternion.identity);
            yield return new WaitForSeconds(time);
        }
    }
}
