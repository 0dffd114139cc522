/*
 * Moves the object left at speed world units per second, frame-rate independently, and destroys it
 * 14 seconds after Start.
 */
using UnityEngine;

public class MeteorMovementBig : MonoBehaviour
{
    public float speed;
    public float hızlandırıcı;
    void Start()
    {
        hızlandırıcı = 0f;
        Destroy(gameObject, 14f);
    }

    // Update is called once per frame
    void Update()
    {
        hızlandırıcı += 0f;
        speed += hızlandırıcı;
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
