/*
 * Spawns one randomly chosen prefab out of twenty at x = 13 and a random height, each time the
 * rounded score from GameManager reaches the next multiple of 20. The score rises by 0.9 per
 * second, so this happens about every 22 seconds of play. The counter i holds the next multiple to
 * wait for. A separate coroutine can also spawn Obje10 repeatedly while the ship is alive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerObje : MonoBehaviour
{
    public ShipMovement ShipScript;
    /// <summary>
    /// Found by object name in Start, so Update depends on Start having run first.
    /// </summary>
    private GameManager gameManager;
    /// <summary>
    /// Holds the last roll, 1 to 20, which picks the prefab.
    /// </summary>
    public int sayi;
    /// <summary>
    /// Multiplier for the next score threshold, 20 * i. It starts at 1, so the first spawn happens
    /// at score 20.
    /// </summary>
    private int i;
    public float height;
    public float time;
    /// <summary>
    /// Obje1 to Obje20 each correspond to one value of sayi, with equal chances.
    /// </summary>
    public GameObject Obje1;
    public GameObject Obje2;
    public GameObject Obje3;
    public GameObject Obje4;
    public GameObject Obje5;
    public GameObject Obje6;
    public GameObject Obje7;
    public GameObject Obje8;
    public GameObject Obje9;
    public GameObject Obje10;
    public GameObject Obje11;
    public GameObject Obje12;
    public GameObject Obje13;
    public GameObject Obje14;
    public GameObject Obje15;
    public GameObject Obje16;
    public GameObject Obje17;
    public GameObject Obje18;
    public GameObject Obje19;
    public GameObject Obje20;
    // Start is called before the first frame update
    void Start()
    {
        i = 1;
        // The scene must contain an object named exactly "GameManeger" that has a GameManager
        // component.
        gameManager = GameObject.Find("GameManeger").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // The rounded score stays at one value for about a second, which spans many frames.
        // Incrementing i on the first matching frame makes each threshold fire only once. For
        // example, a score of 19.5 rounds to 20, matches when i is 1, spawns one object and moves
        // the next target to 40.
        if (Mathf.RoundToInt((gameManager.score)) == 20 * i)
        {
            i++;
            // The integer overload excludes the upper bound, so the result is 1 to 20.
            sayi = Random.Range(1, 21);

            if (sayi == 1)
            {
                // Every branch uses the same spawn point, x = 13 and y chosen anywhere from
                // -height to height.
                Instantiate(Obje1, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 2)
            {
                Instantiate(Obje2, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 3)
            {
                Instantiate(Obje3, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 4)
            {
                Instantiate(Obje4, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 5)
            {
                Instantiate(Obje5, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 6)
            {
                Instantiate(Obje6, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }
            else if (sayi == 7)
            {
                Instantiate(Obje7, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 8)
            {
                Instantiate(Obje8, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 9)
            {
                Instantiate(Obje9, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 10)
            {
                Instantiate(Obje10, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 11)
            {
                Instantiate(Obje11, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 12)
            {
                Instantiate(Obje12, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 13)
            {
                Instantiate(Obje13, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 14)
            {
                Instantiate(Obje14, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 15)
            {
                Instantiate(Obje15, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 16)
            {
                Instantiate(Obje16, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 17)
            {
                Instantiate(Obje17, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 18)
            {
                Instantiate(Obje18, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 19)
            {
                Instantiate(Obje19, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

            else if (sayi == 20)
            {
                Instantiate(Obje20, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            }

        }
    }

    /// <summary>
    /// Spawns Obje10 every time seconds until ShipScript.isDead is set. The loop checks that flag
    /// only once per wait.
    /// </summary>
    public IEnumerator SpawnObject(float time)
    {
        while (!ShipScript.isDead)
        {
            Instantiate(Obje10, new Vector3(13f, Random.Range(-height, height), 0f), Quaternion.identity);
            yield return new WaitForSeconds(time);
        }
    }
}
