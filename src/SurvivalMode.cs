using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class SurvivalMode : MonoBehaviour
{
    public static SurvivalMode instance;
    /// <summary>
    /// Lazy lookup falls back to the first SurvivalMode found in the scene when no instance has
    /// been assigned yet.
    /// </summary>
    public static SurvivalMode Instance { get { if (instance == null) { instance = FindObjectOfType<SurvivalMode>(); } return instance; } set { instance = value; } }



    /// <summary>
    /// Setting this true makes the spawning coroutine leave its loop on its next check.
    /// </summary>
    public bool isgameEnd;

    public Transform[] survivalStuff;
    public Transform[] rightSurvivalStuff;
    float stuffSpawningTime;
    float stuffSpeed;
    public int score;
    public Text scoreLabel;

    public GameObject[] ToDeactive;
    public GameObject gameOverPanel;
    public Text gameOverScore;
    public Text gameOverHighScore;



    // Start is called before the first frame update
    void Start()
    {
        isgameEnd = false;
        stuffSpawningTime = 2;
        stuffSpeed = 4;
        score = 0;
        scoreLabel.text = score.ToString();

        // The key is seeded with 0 so later reads and comparisons against the score always find a
        // value.
        if (!PlayerPrefs.HasKey("HighScoreSurvival"))
            PlayerPrefs.SetInt("HighScoreSurvival", 0);

        StartCoroutine(SpawningSurvivalStuff());
    }//start
    /// <summary>
    /// Spawns a whale, a fish or a bomb from either side at random until the game ends.
    /// </summary>
    IEnumerator SpawningSurvivalStuff()
    {
        while (!isgameEnd)
        {
            float StuffYValue = Random.Range(-4f, 0.5f);
            int direction = Random.Range(0, 2);
            Transform tobegenerated;
            if (direction == 0)
            {
                tobegenerated = Instantiate(survivalStuff[Random.Range(0, survivalStuff.Length)], new Vector3(-5, StuffYValue, 0), Quaternion.identity);
            }
            else
            {
                tobegenerated = Instantiate(rightSurvivalStuff[Random.Range(0, rightSurvivalStuff.Length)], new Vector3(18, StuffYValue, 0), Quaternion.identity);
            }
            tobegenerated.gameObject.GetComponent<SeaStuff>().speed = Random.Range(2f, stuffSpeed);
            tobegenerated.gameObject.SetActive(true);

            yield return new WaitForSeconds(stuffSpawningTime);
        }
    }

    /// <summary>
    /// The stored best and the survival leaderboard are updated only when the best is beaten.
    /// </summary>
    public void UpdateScore(int increasingScore)
    {
        score += increasingScore;
        scoreLabel.text = score.ToString();
        if (PlayerPrefs.GetInt("HighScoreSurvival") < score)
        {
            PlayerPrefs.SetInt("HighScoreSurvival", score);
            LeaderBoardManager.I.updatehiScore2(score);
        }
    }

    /// <summary>
    /// A caught bomb ends the game at once: the spawning stops and the panel shows.
    /// </summary>
    public void GameOver()
    {
        isgameEnd = true;
        for (int i = 0; i < ToDeactive.Length; i++)
        {
            ToDeactive[i].gameObject.SetActive(false);
        }
        gameOverScore.text = "Score: " + score.ToString();
        gameOverHighScore.text = "High Score: " + PlayerPrefs.GetInt("HighScoreSurvival").ToString();
        gameOverPanel.SetActive(true);
    }

    public void ReplayButton()
    {
        // Called before the scene reload so the banner can react to the end of the round.
        RequestBanner.Instance.GameOver();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void HomeButton()
    {
        SceneManager.LoadScene("MainMenu");
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenu");
        }
    }
}
