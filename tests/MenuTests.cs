/*
 * Runs the main menu, selection screen, leaderboard buttons and sound managers frame by frame, and
 * checks what they show, print and load. The first test loads scenes by index after
 * Scenes.Register, while the others start components added to bare objects with one Step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PlayLeadsThroughTheSelectionAndTutorialIntoTheChosenMode()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Step(2);
        var menu = MainMenu.Instance;
        menu.PlayButton();
        // The selection screen is still hidden after 29 frames and shown after 31, which pins down
        // when the delay after Play ends.
        Step(29);
        Assert.False(menu.Selectionscene.activeSelf);
        Step(2);
        Assert.True(menu.Selectionscene.activeSelf);
        Assert.False(menu.playButton.activeSelf);
        var selection = menu.Selectionscene.GetComponent<SelectionScreen>();
        // Choosing survival stores scene 2, shows the tutorial and prints the interstitial line,
        // and StartGame then loads that scene by its number.
        selection.SurvivalMode();
        Assert.Equal(2, menu.sceneNumber);
        Assert.True(selection.tutorial.activeInHierarchy);
        Assert.Contains("interstitial ad shown", output.ToString());
        menu.StartGame();
        Step();
        Assert.Equal("Survival", SceneManager.GetActiveScene().name);
        Assert.NotNull(Object.FindObjectOfType<SurvivalMode>());
    }

    [Fact]
    public void BothLeaderboardButtonsOpenTheLeaderboardOnceSignedIn()
    {
        Add<LeaderBoardManager>("LeaderBoardManager");
        var menu = Add<MainMenu>("MainMenu");
        var selection = Add<SelectionScreen>("SelectionScreen");
        Step();
        LeaderBoardManager.I.updatehiScore(4);
        menu.LeaderBoard();
        selection.TopScore();
        // Each button prints the point-by-point board with the saved best of 4, so exactly two
        // such lines appear.
        Assert.Equal(2, output.ToString().Split('\n').Count(line => line.Contains("YOUR_LEADERBOARD_ID_POINT_BY_POINT: 4")));
    }

    [Fact]
    public void SoundManagerPlaysMenuOrGameMusicAndMutes()
    {
        var menuMusic = new AudioClip { name = "menu music" };
        var gameMusic = new AudioClip { name = "game music" };
        var menu = Add<SoundManager>("MenuSound");
        menu.isMultipleSounds = true;
        var game = Add<SoundManager>("GameSound");
        foreach (var sound in new[] { menu, game })
        {
            sound.menuBGSound = menuMusic;
            sound.gameBGSound = gameMusic;
            sound.buttonClickSound = new AudioClip { name = "click" };
        }
        Step();
        Assert.Equal(menuMusic, menu.GetComponent<AudioSource>().clip);
        Assert.Equal(gameMusic, game.GetComponent<AudioSource>().clip);
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        menu.PlayMuteSound();
        menu.PlayButtonSound();
        game.PlayButtonSound();
        // The whole output is these three lines, so one of the two clicks after the mute prints
        // nothing.
        Assert.Equal(new[] { "sound: menu music", "sound: game music", "sound: click" }, output.ToString().Trim().Split('\n').Select(l => l.Trim()));
    }
}
