using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerOrta : MonoBehaviour
{
    public ShipMovement ShipScript;
    public GameObject MeteorOrta;
    public float height;
    public float time;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnObject(time));//sürekli meteor spawnlamamızı sağlıyor
        StartCoroutine(Bekle());
    }

    // Update is called once per frame
    void Update()
    {
    }

    public IEnumerator SpawnObject(float time)
    {
        // Ends only after the current wait; since WaitForSeconds uses scaled time, it stays
        // suspended while timeScale is 0 after death.
        while (!ShipScript.isDead)
        {
            // Spawns at x = 13, the same column SpawnerObje uses.
            Instantiate(MeteorOrta, new Vector3(13, Random.Range(-height, height), 0), Quaternion.identity);
            yield return new WaitForSeconds(time);
        }
    }

    IEnumerator Bekle()
    {

        yield return new WaitForSecondsRealtime(30f);
    }
}
