/*
 * Keeps a score that rises by 0.9 for each second of scaled time, shows it and the best score in
 * two Text fields, and saves the best score in PlayerPrefs under "HighScore". SpawnerObje reads
 * score to time its spawns.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public float score;
    public float HIscore;
    public Text ScoreText;
    public Text HighScoreText;
    // Start is called before the first frame update
    void Start()
    {
        // Undoes the audio pause that ShipMovement sets on death, because the reloaded scene
        // starts here.
        AudioListener.pause = false;

        if (PlayerPrefs.HasKey("HighScore"))
        {
            HIscore = PlayerPrefs.GetInt("HighScore");
        }
        score = 0;
        ScoreText.text = Mathf.RoundToInt(score).ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (score > HIscore)
        {
            HIscore = Mathf.RoundToInt(score);
            PlayerPrefs.SetInt("HighScore", Mathf.RoundToInt(HIscore));
        }
        // This uses scaled time, so the score freezes once ShipMovement sets timeScale to 0. For
        // example, after 20 seconds the score is 18.
        score += 0.9f * Time.deltaTime;
        ScoreText.text = Mathf.RoundToInt(score).ToString();
        HighScoreText.text = HIscore.ToString();
    }
    public void RestartGame()
    {
        SceneManager.LoadScene("SampleScene");
    }

    public void HomeScene()
    {
        SceneManager.LoadScene(0);
    }
}
