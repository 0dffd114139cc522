using UnityEngine;

/// <summary>
/// Scrolls left at speed units per second and destroys itself after 45 seconds.
/// </summary>
public class BackgroundMovementAna : MonoBehaviour
{
    public float speed;
    void Start()
    {
        Destroy(gameObject, 45f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position += Vector3.left * speed * Time.deltaTime;
    }
}
