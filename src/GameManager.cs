/*
 * Runs one round of the boat scene. Start places one object of each kind, then launches coroutines
 * that keep copying prefabs in at the screen edges until isgameEnd is set. ScoreCollector reports
 * catches through the static Instance: fish raise the score and garbage fills the water bar.
 * UpdateScore also shortens spawn delays and raises speed caps as points build up. When the bar
 * passes 0.9, GameOver stops the spawn loops, plays the drown animation and a second later shows
 * the result panel. Replay reloads the scene, which rebuilds all of this state from Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
public class GameManager : MonoBehaviour
{
    public static GameManager instance;
    /// <summary>
    /// Unity's == treats a destroyed object as null, so after a scene reload the getter searches
    /// again and returns the new scene's manager instead of the old one.
    /// </summary>
    public static GameManager Instance { get { if (instance == null) { instance = FindObjectOfType<GameManager>(); } return instance; } set { instance = value; } }




    /// <summary>
    /// Each spawn loop reads this flag only at the top of an iteration, so after it is set each
    /// loop still finishes its current wait before exiting.
    /// </summary>
    public bool isgameEnd ;
    /// <summary>
    /// Only read in this class; while it is true the spawn loops skip instantiation but keep
    /// running their timers.
    /// </summary>
    public bool isGamepaused;

    public Transform[] backfishes;
    /// <summary>
    /// Prefab arrays come in pairs: the plain ones are copied in at x = -5 and the right ones at x
    /// = 18, and each copy is activated after instantiation. An index is picked with
    /// Random.Range(0, Length), so an empty array makes the index 0 and the lookup throws.
    /// </summary>
    public Transform[] clouds;
    public Transform[] rightClouds;
    public Transform[] backFishes;
    public Transform[] rightbackFishes;

    public Transform[] waves;
    public Transform[] rightwaves;
    public Transform[] fishes;
    public Transform[] rightfishes;
    public Transform[] garbadges;
    public Transform[] rightgarbadges;
    /// <summary>
    /// The cloud, back fish and wave spawners each write their own random wait here before waiting,
    /// so its value is whichever wrote last.
    /// </summary>
    float backgroundSpawningTime  ;
    /// <summary>
    /// Delay in seconds between fish spawns; it starts at 2 and is lowered both per spawn and in
    /// UpdateScore.
    /// </summary>
    float fishSpawningTime ;
    float rightfishSpawningTime;
    float garbadgesSpawningTime;
    public int score;
    public Text scoreLabel;

    /// <summary>
    /// Water level fed by UpdateWaterInBoat; the progress bar shows it divided by 10.
    /// </summary>
    public float garbadgeCounter;
    public Image WaterAmountInBOatProgressBar;

    public GameObject boatParent;
    public GameObject[] ToDeactive;
    public GameObject gameOverPanel;
    public Text gameOverScore;
    public Text gameOverHighScore;
    public GameObject[] buttons;


    /// <summary>
    /// Points gathered since the last difficulty step; UpdateScore resets it to 0 once it passes
    /// 60.
    /// </summary>
    int targerscore;
    /// <summary>
    /// Upper bound for a new fish's random speed, starting at 4 and rising by 2 per difficulty
    /// step, while the lower bound stays 2.
    /// </summary>
    float fishesSpeed;
    float garbadgeSpeed;




    // Start is called before the first frame update
    void Start()
    {
        fishesSpeed = 4;
        garbadgeSpeed = 4;
        garbadgeCounter = 0;
        isgameEnd = false;
        isGamepaused = false;
        backgroundSpawningTime = 1f;
        fishSpawningTime = 2;
        rightfishSpawningTime = 5;
        garbadgesSpawningTime = 2.5f;



        // The first objects are placed at x = 0 or 5, inside the play area, so the screen is
        // populated before the first timed spawns arrive from the edges.
        float CloudYValue = Random.Range(3.5f, 4.7f);
        Transform backCloud = Instantiate(rightClouds[Random.Range(0, rightClouds.Length)], new Vector3(5, CloudYValue, 0), Quaternion.identity);
        backCloud.gameObject.SetActive(true);

        float backFishesYValue = Random.Range(-3.2f, 1.5f);
        Transform backFish = Instantiate(backFishes[Random.Range(0, backFishes.Length)], new Vector3(0, backFishesYValue, 0), Quaternion.identity);
        backFish.gameObject.SetActive(true);
        float wavesYValue = Random.Range(-1f, 1f);
        Transform wav = Instantiate(waves[Random.Range(0, waves.Length)], new Vector3(0, wavesYValue, 0), Quaternion.identity);
        wav.gameObject.SetActive(true);















        float FishesYValue = Random.Range(-1.5f, 0.5f);
        Transform fish = Instantiate(fishes[Random.Range(0, fishes.Length)], new Vector3(0, FishesYValue, 0), Quaternion.identity);
        fish.gameObject.SetActive(true);
        float GarbadgeYValue = Random.Range(-1f, 1f);
        Transform garbage = Instantiate(rightgarbadges[Random.Range(0, rightgarbadges.Length)], new Vector3(0, GarbadgeYValue, 0), Quaternion.identity);
        garbage.gameObject.SetActive(true);
        score = 0;
        scoreLabel.text = score.ToString();

        // Seeds the stored high score so the comparison in UpdateScore and the game-over panel
        // start from 0.
        if (!PlayerPrefs.HasKey("HighScorePointByPoint"))
            PlayerPrefs.SetInt("HighScorePointByPoint", 0);


        // Each coroutine keeps its own timer. Fish and garbage loops choose a side for each spawn,
        // while clouds and back fish have separate left and right loops.
        StartCoroutine(SpawnClouds());
        StartCoroutine(SpawnRightClouds());
        StartCoroutine(SpawnBackFishes());
        StartCoroutine(SpawnRightBackFishes());
        StartCoroutine(Spawningwaves());

        StartCoroutine(SpawningFishes());
        StartCoroutine(SpawningGarbadges());







    }//start
    IEnumerator SpawningFishes()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            { 
                // Y is drawn from [-4, 0.5]. The side is 0 or 1 because the int overload of
                // Random.Range excludes its upper bound.
                float FishesYValue = Random.Range(-4f, 0.5f);
                int direction = Random.Range(0, 2);
                Transform Ctobegenerated;
                if (direction == 0)
                {
                    Ctobegenerated = Instantiate(fishes[Random.Range(0, fishes.Length)], new Vector3(-5, FishesYValue, 0), Quaternion.identity);
                    // Speed is drawn between 2 and the current fishesSpeed cap, so at the start it
                    // falls between 2 and 4.
                    Ctobegenerated.gameObject.GetComponent<Fishes>().speed = Random.Range(2f, fishesSpeed);
                }
                else
                {
                    Ctobegenerated = Instantiate(rightfishes[Random.Range(0, rightfishes.Length)], new Vector3(18, FishesYValue, 0), Quaternion.identity);
                    Ctobegenerated.gameObject.GetComponent<Fishes>().speed = Random.Range(2f, fishesSpeed);
                }

                Ctobegenerated.gameObject.SetActive(true);


                // Each spawn cuts the delay by 0.1: from 2 it reaches about 0.7 after thirteen
                // spawns, and a step taken from just above 0.7 can leave it slightly below.
                if (fishSpawningTime > .7f)
                {
                    fishSpawningTime -= .1f;
                }

            }
            // The wait reads the delay as it stands now, so cuts made in UpdateScore take effect
            // from the next iteration.
            yield return new WaitForSeconds(fishSpawningTime);
           
          }
    }
    IEnumerator SpawningRightFishes()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {
                float FishesYValue = Random.Range(-2f, 0.5f);
                Transform tobegenerated = Instantiate(rightfishes[Random.Range(0, rightfishes.Length)], new Vector3(18, FishesYValue, 0), Quaternion.identity);
                tobegenerated.gameObject.SetActive(true);
                // The delay drops by only 0.001 per spawn, so going from 5 down to 2 takes about
                // 3000 spawns.
                if (rightfishSpawningTime > 2)
                {
                    rightfishSpawningTime -= .001f;
                }


            }
            yield return new WaitForSeconds(rightfishSpawningTime);

        }
    }

        IEnumerator SpawnClouds()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {



                float CloudYValue = Random.Range(3.5f, 4.7f);

     




                Transform CloudtobeGenerated = Instantiate(clouds[Random.Range(0, clouds.Length)], new Vector3(-5, CloudYValue, 0), Quaternion.identity);
                CloudtobeGenerated.gameObject.SetActive(true);
            }

            // The float overload is used here, so the wait is any value from 15 to 20 seconds.
            backgroundSpawningTime = Random.Range(15f, 20f);
            yield return new WaitForSeconds(backgroundSpawningTime);
        }
    }
    IEnumerator SpawnRightClouds()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {
                float CloudYValue = Random.Range(3.5f, 4.7f);
                Transform tobeGenerated = Instantiate(rightClouds[Random.Range(0, rightClouds.Length)], new Vector3(18, CloudYValue, 0), Quaternion.identity);
                tobeGenerated.gameObject.SetActive(true);
            }
            // The int overload is used here, so the wait is a whole number from 20 to 29 seconds,
            // stored as a float.
            backgroundSpawningTime = Random.Range(20, 30);
            yield return new WaitForSeconds(backgroundSpawningTime);
        }
    }
    IEnumerator SpawnBackFishes()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {
                float backFishesYValue = Random.Range(-6f, -3.6f);
                Transform tobeGenerated = Instantiate(backFishes[Random.Range(0, backFishes.Length)], new Vector3(-5, backFishesYValue, 0), Quaternion.identity);
                tobeGenerated.gameObject.SetActive(true);
            }
            // The int overload gives a wait of 20 to 49 whole seconds.
            backgroundSpawningTime = Random.Range(20, 50);
            yield return new WaitForSeconds(backgroundSpawningTime);
        }
    }
    IEnumerator SpawnRightBackFishes()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {
                float backFishesYValue = Random.Range(-6f, -3.6f);
                Transform tobeGenerated = Instantiate(rightbackFishes[Random.Range(0, rightbackFishes.Length)], new Vector3(18, backFishesYValue, 0), Quaternion.identity);
                tobeGenerated.gameObject.SetActive(true);
            }
            // The int overload gives a wait of 30 to 49 whole seconds.
            backgroundSpawningTime = Random.Range(30, 50);
            yield return new WaitForSeconds(backgroundSpawningTime);
        }
    }
    IEnumerator Spawningwaves()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {
                float WaveYValue = Random.Range(-1f, 1f);
                Transform tobeGenerated = Instantiate(waves[Random.Range(0, waves.Length)], new Vector3(-5, WaveYValue, 0), Quaternion.identity);
                tobeGenerated.gameObject.SetActive(true);
            }
            // The int overload gives a wait of 5 to 9 whole seconds, the shortest of the
            // background loops.
            backgroundSpawningTime = Random.Range(5, 10);
            yield return new WaitForSeconds(backgroundSpawningTime);
        }
    }
    IEnumerator SpawningRightwaves()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {
                float WaveYValue = Random.Range(-1f, 1f);
                Transform tobeGenerated = Instantiate(rightwaves[Random.Range(0, rightwaves.Length)], new Vector3(18, WaveYValue, 0), Quaternion.identity);
                tobeGenerated.gameObject.SetActive(true);
            }
            // The int overload gives a wait of 30 to 49 whole seconds.
            backgroundSpawningTime = Random.Range(30, 50);
            yield return new WaitForSeconds(backgroundSpawningTime);
        }
    }




  




    /// <summary>
    /// As in the fish loop, the wait sits outside the pause check, so a paused game still waits
    /// between checks.
    /// </summary>
    IEnumerator SpawningGarbadges()
    {
        while (!isgameEnd)
        {
            if (!isGamepaused)
            {
                float GarbadgeYValue = Random.Range(-4f, 0.5f);
                int direction = Random.Range(0, 2);
                if (direction == 0)
                {
                    Transform tobegenerated = Instantiate(garbadges[Random.Range(0, garbadges.Length)], new Vector3(-5, GarbadgeYValue, 0), Quaternion.identity);
                    // Speed is assigned before the copy is activated and before its first Update,
                    // so it never moves at the prefab's own speed value.
                    tobegenerated.gameObject.GetComponent<Garbadge>().speed = Random.Range(2f, garbadgeSpeed);
                    tobegenerated.gameObject.SetActive(true);

                }
                else
                {
                    
                    Transform tobegenerated = Instantiate(rightgarbadges[Random.Range(0, rightgarbadges.Length)], new Vector3(18, GarbadgeYValue, 0), Quaternion.identity);
                    tobegenerated.gameObject.GetComponent<Garbadge>().speed = Random.Range(2f, garbadgeSpeed);
                    tobegenerated.gameObject.SetActive(true);

                }
                // This path, like UpdateScore, stops lowering the delay once it reaches 0.7.
                if (garbadgesSpawningTime > .7f)
                {
                    // The delay drops by 0.01 per spawn, so going from 2.5 down to 0.7 takes about
                    // 180 spawns.
                    garbadgesSpawningTime -= .01f;
                }

            }

            yield return new WaitForSeconds(garbadgesSpawningTime);
        }
    }

    

    /// <summary>
    /// Every point scored past 60 in the running total, that is every 61 points, makes spawns
    /// faster, down to a 0.7 delay, and raises the speed cap by 2, then the total is reset to 0.
    /// </summary>
    public void UpdateScore(int increasingScore)
    {
        score += increasingScore;

        targerscore += increasingScore;
        // On the first step, both speed caps go from 4 to 6, the fish delay drops by 0.05 and the
        // garbage delay by 0.005, each only while still above 0.7.
        if (targerscore > 60)
        {
           if (fishSpawningTime > .7f) fishSpawningTime -= .05f;
           if (garbadgesSpawningTime > .7f) garbadgesSpawningTime -= .005f;
            // Any surplus above 60 is dropped rather than carried over, so one large increase
            // counts as a single step.
            targerscore = 0;

            fishesSpeed += 2;
            garbadgeSpeed += 2;

        }
        scoreLabel.text = score.ToString();
        // The high score is saved and reported only when beaten, so the leaderboard gets each new
        // best as it happens. This needs LeaderBoardManager.I to be set, which its Awake does.
        if (PlayerPrefs.GetInt("HighScorePointByPoint") < score)
        {
            PlayerPrefs.SetInt("HighScorePointByPoint", score);
            LeaderBoardManager.I.updatehiScore(score);
        }







    }
    public void UpdateWaterInBoat(float increasingWaterAmout)
    {
        garbadgeCounter += increasingWaterAmout;
        // Image.fillAmount is clamped to 0..1. With one unit per garbage, 9 gives 0.9, which does
        // not pass the check, while the tenth garbage gives 1 and ends the game.
        WaterAmountInBOatProgressBar.fillAmount = garbadgeCounter / 10;
        if (WaterAmountInBOatProgressBar.fillAmount > .9f)
        {
            GameOver();
        }
    }



    void GameOver()
    {
        // The drown animation has the one-second Invoke delay to play before the result panel
        // replaces the playing field.
        boatParent.GetComponent<Animator>().Play("Drown");
        Invoke("ActiveGameOverPopUp", 1);
        isgameEnd = true;

    }
    void ActiveGameOverPopUp()
    {

        // Hides every object listed in ToDeactive so that only the result panel is shown.
        for (int i = 0; i < ToDeactive.Length; i++)
        {
            ToDeactive[i].gameObject.SetActive(false);
        }
        gameOverScore.text = "Score: " + score.ToString();
        // The stored high score already includes this round, because UpdateScore writes it as soon
        // as it is beaten.
        gameOverHighScore.text = "High Score: " + PlayerPrefs.GetInt("HighScorePointByPoint").ToString();
        gameOverPanel.SetActive(true);
        // Deferred by a short Invoke so that the buttons start their animation just after the
        // panel has been shown.
        Invoke("PlayButtonAnimation",.01f);




    }

    void PlayButtonAnimation()
    {
        // Requires at least two entries in buttons; any entries after the second are not animated.
        buttons[0].GetComponent<Animator>().Play("scaleButton");
        buttons[1].GetComponent<Animator>().Play("scaleButton");
    }
    public void ReplayButton()
    {
        RequestBanner.Instance.GameOver();
        // Reloading the active scene destroys this manager and runs Start on a fresh one,
        // resetting score, water and spawn timers. The high score persists in PlayerPrefs.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void HomeButton()
    {
        SceneManager.LoadScene("MainMenu");
    }

    private void Update()
    {
        // Escape, which Unity also maps to the Android back button, leaves for the main menu even
        // mid-round, without showing the game-over panel.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("MainMenu");
        }
    }


}
