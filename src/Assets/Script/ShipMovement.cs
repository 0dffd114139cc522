/*
 * Moves the ship from the vertical input axis and shows the ruby count that Ruby increments. When
 * the ship hits a "DeathArea"-tagged object, it freezes time, shows DeathScreen and pauses audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipMovement : MonoBehaviour
{
    public float velocity = 1f;
    public bool isDead;
    public Rigidbody2D rb2D;
    public GameObject DeathScreen;
    public int RubyScore;
    public Text RubyText;

    // Start is called before the first frame update
    void Start()
    {
        // Restores normal time, because a death leaves timeScale at 0 when the scene is reloaded.
        Time.timeScale = 1f;
        RubyScore = 0;
    }

    // Update is called once per frame
    void Update()
    {
        RubyText.text = RubyScore.ToString();
        // The value is negated and applied along the ship's local x axis, so input moves the ship
        // along that axis in the opposite sign.
        float translateValue = Input.GetAxis("Vertical") * velocity * Time.deltaTime * -1;
        transform.Translate(translateValue, 0f, 0f);
    }
    
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "DeathArea")
            {
            isDead = true;
            Time.timeScale = 0f;
            DeathScreen.SetActive(true);
            AudioListener.pause = true;
        }
    }
}
