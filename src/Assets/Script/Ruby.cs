using UnityEngine;

/// <summary>
/// Adds one to the colliding Player's ruby count and hides itself.
/// </summary>
public class Ruby : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag.Equals("Player"))
        {
            // Any object tagged Player must carry ShipMovement, or this throws.
            collision.gameObject.GetComponent<ShipMovement>().RubyScore++;
            // Deactivating stops further collisions, so each ruby counts once.
            gameObject.SetActive(false);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
