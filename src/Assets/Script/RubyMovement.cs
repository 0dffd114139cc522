/*
 * Moves the object left at speed world units per second using Time.deltaTime, and destroys it 40
 * seconds after Start.
 */
using UnityEngine;

public class RubyMovement : MonoBehaviour
{
    public float speed;
    public float hızlandırıcı;
    void Start()
    {
        hızlandırıcı = 0f;
        Destroy(gameObject, 40f);
    }

    // Update is called once per frame
    void Update()
    {
        hızlandırıcı += 0f;
        speed += hızlandırıcı;
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
