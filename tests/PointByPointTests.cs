/*
 * Checks point-by-point play piece by piece: the slider moving the boat, the hook's dive and
 * climb, catching and scoring, pausing, drowning in garbage, sea objects leaving, and the replay,
 * home and Escape routes. Most tests build the sea with Scenes helpers and take one Step so that
 * components start. They then Spawn prefabs standing still and assert positions, texts, prefs and
 * the PlayGamesPlatform scores.
 */
using System.Linq;
using System.Threading.Tasks;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PointByPointTests : GameTest
{
    const string PointByPointBoard = "YOUR_LEADERBOARD_ID_POINT_BY_POINT", SurvivalBoard = "YOUR_LEADERBOARD_ID_SURVIVAL_MODE";

    [Fact]
    public void TheBoatFollowsTheSlider()
    {
        var boat = new GameObject("Boat");
        boat.transform.position = new Vector3(7, 1.5f, 0);
        var slider = Add<BoatMovemnet>("Slider");
        slider.boat = boat.transform;
        // A value of 0.25 moves the boat's x from 7 to 3.5 and leaves y at 1.5.
        slider.gameObject.AddComponent<Scrollbar>().value = 0.25f;
        Step();
        Assert.Equal(3.5f, boat.transform.position.x);
        Assert.Equal(1.5f, boat.transform.position.y);
    }

    [Fact]
    public void TheHookGoesDownWhilePressedAndComesUpWhenReleased()
    {
        Scenes.Stage sea = Scenes.Sea<ScoreCollector>();
        var wire = Object.FindObjectOfType<HookController>();
        var hook = wire.hook;
        Step();
        wire.PressedState();
        // Pressing turns the hook's collider off, so it catches nothing on the way down.
        Assert.False(hook.GetComponent<BoxCollider2D>().enabled);
        Step(10);
        float halfway = hook.transform.position.y;
        Step(30);
        Assert.InRange(halfway, -1.5f, 0);
        // After 10 frames the hook is between -1.5 and 0, and by 40 it rests at -4. Twenty-five
        // frames after release it is back at the boat's height.
        Assert.Equal(-4, hook.transform.position.y, 3);
        wire.DeselectState();
        Assert.True(hook.GetComponent<BoxCollider2D>().enabled);
        Step(25);
        Assert.Equal(sea.boat.transform.position.y, hook.transform.position.y, 3);
    }

    [Fact]
    public void AFishMeetingTheRisingHookIsCaughtAndScoresANewBest()
    {
        Scenes.PointByPoint();
        Add<LeaderBoardManager>("LeaderBoardManager");
        var game = GameManager.Instance;
        var wire = Object.FindObjectOfType<HookController>();
        Step();
        // The hook passes this fish at y -2 on its way down with the collider off, so the catch
        // happens only on the way up.
        GameObject fish = Spawn(game.fishes[0], 7, -2);
        wire.PressedState();
        Step(20);
        Assert.Null(fish.transform.parent);
        wire.DeselectState();
        Step(10);
        Assert.Equal(wire.hook.transform, fish.transform.parent);
        Assert.True(fish.GetComponent<SeaStuff>().CantGo);
        // Fifteen frames later the fish is gone and scores 1, which beats the empty best and is
        // reported to the point-by-point board only.
        Step(15);
        Assert.True(fish == null);
        Assert.Equal("1", game.scoreLabel.text);
        Assert.Equal(1, PlayerPrefs.GetInt("HighScorePointByPoint"));
        Assert.Equal(1, PlayGamesPlatform.Instance.scores[PointByPointBoard]);
        Assert.False(PlayGamesPlatform.Instance.scores.ContainsKey(SurvivalBoard));
    }

    [Fact]
    public void OnlyABeatenBestIsReportedToThePointByPointBoard()
    {
        Scenes.PointByPoint();
        Add<LeaderBoardManager>("LeaderBoardManager");
        PlayerPrefs.SetInt("HighScorePointByPoint", 2);
        Step();
        // Scores add up: with a best of 2, a total of 2 only ties and reports nothing, while one
        // more point makes 3, which is reported.
        GameManager.Instance.UpdateScore(2);
        Assert.Empty(PlayGamesPlatform.Instance.scores);
        GameManager.Instance.UpdateScore(1);
        Assert.Equal(3, PlayGamesPlatform.Instance.scores[PointByPointBoard]);
        Assert.Single(PlayGamesPlatform.Instance.scores);
    }

    [Fact]
    public async Task APausedGameStillFinishesItsFramesAndSpawnsFishAgainOnceResumed()
    {
        Scenes.PointByPoint();
        var game = GameManager.Instance;
        Step();
        game.isGamepaused = true;
        // Stepping runs on another task with a five-second limit, so a paused game that never
        // finishes its frames fails the test instead of hanging it.
        Task paused = Task.Run(() => Step(180));
        Assert.Same(paused, await Task.WhenAny(paused, Task.Delay(5000)));
        var before = Engine.objects.Where(o => o.name.EndsWith("Fish(Clone)")).ToList();
        game.isGamepaused = false;
        Step(180);
        Assert.Contains(Engine.objects, o => o.name.EndsWith("Fish(Clone)") && !before.Contains(o));
    }

    [Fact]
    public void TheTenthGarbageDrownsTheBoatAndASecondLaterShowsTheScoreAndTheBest()
    {
        Scenes.PointByPoint();
        PlayerPrefs.SetInt("HighScorePointByPoint", 5);
        var game = GameManager.Instance;
        Step();
        for (int i = 0; i < 10; i++)
        {
            // The animator has no state until the tenth garbage, which fills the water bar to 1
            // and sets Drown.
            Assert.Null(game.boatParent.GetComponent<Animator>().state);
            Spawn(game.garbadges[0], 7, 1.5f);
            Step();
        }
        Assert.Equal(1, game.WaterAmountInBOatProgressBar.fillAmount);
        Assert.Equal("Drown", game.boatParent.GetComponent<Animator>().state);
        Step(30);
        Assert.False(game.gameOverPanel.activeSelf);
        // The panel is still hidden 30 frames after drowning and is shown by 61. Garbage scores
        // nothing, so the score shows 0 beside the saved best of 5.
        Step(31);
        Assert.True(game.gameOverPanel.activeSelf);
        Assert.False(game.scoreLabel.gameObject.activeSelf);
        Assert.Equal("Score: 0", game.gameOverScore.text);
        Assert.Equal("High Score: 5", game.gameOverHighScore.text);
    }

    [Fact]
    public void SeaStuffMovesItsWayLeavesPastItsTargetAndStopsOnceCaught()
    {
        var left = Add<Fishes>("Fish");
        left.speed = 6;
        left.mydirection = 1;
        left.mytargetPoint = 1.05f;
        left.isGreatertarget = true;
        var right = Add<Fishes>("RightFish");
        right.speed = 6;
        right.mydirection = -1;
        right.mytargetPoint = -1.05f;
        var caught = Add<Fishes>("Caught");
        caught.speed = 6;
        caught.mydirection = 1;
        Step();
        caught.CantGo = true;
        // Speed 6 moves 0.1 per frame. After 10 frames both are at ±1.0, short of their ±1.05
        // targets, and by 12 both have passed them and been destroyed, while the caught one stays
        // at 0.1.
        Assert.Equal(0.1f, left.transform.position.x, 3);
        Assert.Equal(-0.1f, right.transform.position.x, 3);
        Step(9);
        Assert.True(left != null && right != null);
        Step(2);
        Assert.True(left == null && right == null);
        Assert.Equal(0.1f, caught.transform.position.x, 3);
    }

    [Fact]
    public void ReplayShowsAnAdAndReloadsWhileHomeAndEscapeGoToTheMenu()
    {
        Scenes.Register();
        SceneManager.LoadScene(1);
        Add<RequestBanner>("RequestBanner");
        Step(2);
        var first = GameManager.Instance;
        // Replay reloads PointByPoint, so the first GameManager is destroyed and a new one takes
        // Instance.
        first.ReplayButton();
        Step(2);
        Assert.Contains("interstitial ad shown", output.ToString());
        Assert.Equal("PointByPoint", SceneManager.GetActiveScene().name);
        Assert.True(first == null && GameManager.Instance != null);
        GameManager.Instance.HomeButton();
        Step();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        SceneManager.LoadScene(1);
        Step(2);
        Engine.key = KeyCode.Escape;
        Step();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
