using UnityEngine;

/// <summary>
/// Scrolls left at speed units per second and destroys itself after 85 seconds.
/// </summary>
public class BackgroundMovement : MonoBehaviour
{
    public float speed;
    void Start()
    {
        Destroy(gameObject, 85f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
