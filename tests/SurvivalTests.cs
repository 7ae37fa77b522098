/*
 * Plays survival mode with items spawned at the boat: caught items score their worth and are saved
 * and reported, and the fourth ends the game.
 */
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class SurvivalTests : GameTest
{
    [Fact]
    public void CaughtFishScoreTheirWorthAndABombEndsTheGame()
    {
        Scenes.Survival();
        Add<LeaderBoardManager>("LeaderBoardManager");
        var game = SurvivalMode.Instance;
        Step();
        foreach (Transform caught in game.survivalStuff.Take(3))
        {
            Spawn(caught, 7, 1.5f);
            Step();
        }
        // The first three catches add up to 6, which becomes both the saved best and the survival
        // board score.
        Assert.Equal("6", game.scoreLabel.text);
        Assert.Equal(6, PlayerPrefs.GetInt("HighScoreSurvival"));
        Assert.Equal(6, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_SURVIVAL_MODE"]);

        Spawn(game.survivalStuff[3], 7, 1.5f);
        Step();
        Assert.True(game.gameOverPanel.activeSelf);
        Assert.False(game.scoreLabel.gameObject.activeSelf);
        Assert.Equal("Score: 6", game.gameOverScore.text);
        Assert.Equal("High Score: 6", game.gameOverHighScore.text);
        var spawned = Engine.objects.Where(o => o.name.EndsWith("(Clone)")).ToList();
        // No new clone appears for 300 frames after the game ends, so spawning has stopped.
        Step(300);
        Assert.All(Engine.objects.Where(o => o.name.EndsWith("(Clone)")), o => Assert.Contains(o, spawned));
    }
}
