/*
 * Tilts the object to a random whole angle of 0–179 degrees, moves it left at speed units per
 * second, and destroys it after 50 seconds.
 */
using UnityEngine;

public class ObjeMovement : MonoBehaviour
{
    public float speed;
    private int acı;
    void Start()
    {
        acı = Random.Range(0, 180);
        transform.rotation = Quaternion.Euler(0, 0, acı);
        Destroy(gameObject, 50f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
