/*
 * Keeps one Google Play Games connection alive across scenes, signs the user in, and reports
 * scores to three leaderboards only once sign-in has succeeded.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderBoardManager : MonoBehaviour
{
    public static LeaderBoardManager I;
    private bool signedup;
   

    private void Awake()
    {
        // signedup is false on every new component, so each instance activates the platform before
        // the duplicate check runs.
        if (!signedup)
        {
            PlayGamesPlatform.Activate();
        }
        if (I != null)
        {
            Destroy(gameObject);
            return;
        }
        I = this;
        DontDestroyOnLoad(transform.gameObject);
    }
    void Start()
    {
        Debug.Log("Hoja Authenticated");

        // The callback sets signedup asynchronously. Until it reports success, openLeaderBoard and
        // the report methods do nothing.
        Social.localUser.Authenticate(success =>
        {
            signedup = success;
            Debug.Log(signedup);
        });
    }
    void SignIn()
    {
        Social.localUser.Authenticate(success =>
        {
            signedup = success;
            Debug.Log(signedup);
        });
    }
    public void openLeaderBoard()
    {
        if (signedup)
        {
            Social.ShowLeaderboardUI();
        }
    }
    public void updatehiScore(int score)
    {
        if (signedup)
        {
            // The report callback logs the same message whether success is true or false.
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID_POINT_BY_POINT", success => {
                Debug.Log("Score Reported");
            });
            Debug.Log("Score Can be Reported");
        }
        Debug.Log("Score Can be Reported");
    }
    /// <summary>
    /// Same as updatehiScore except for the leaderboard ID, and updatehiScore2 likewise.
    /// </summary>
    public void updatehiScore1(int score)
    {
        if (signedup)
        {
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID_TIME_TRIAL", success => {
                Debug.Log("Score Reported");
            });
            Debug.Log("Score Can be Reported");
        }
        Debug.Log("Score Can be Reported");
    }
    public void updatehiScore2(int score)
    {
        if (signedup)
        {
            Social.ReportScore(score, "YOUR_LEADERBOARD_ID_SURVIVAL_MODE", success => {
                Debug.Log("Score Reported");
            });
            Debug.Log("Score Can be Reported");
        }
        Debug.Log("Score Can be Reported");
    }

    // Update is called once per frame
    void Update()
    {
        // Authentication is requested again every frame, so signedup follows the most recent
        // callback result.
        SignIn();
    }
}
