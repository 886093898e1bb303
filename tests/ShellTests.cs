/*
 * Checks the scene's shell controls: settings, speed button, exit pop-up, leaderboard and web
 * page. Settings, the exit pop-up and the web page pause time to 0, and closing them restores the
 * speed that was active, 2 after the speed button, rather than 1.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ShellTests : SceneTest
{
    [Fact]
    public void SettingPausesAndAppliesSoundOnClose()
    {
        Run("tap SettingOpen");
        Assert.Equal(0f, Time.timeScale);

        // The volume slider at 1 puts every effect source at 0.7, while switching BGM off silences
        // only the background music.
        Run("slide Volume 1", "toggle BGMSound off", "tap SettingClose");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, SoundController.inst.BGM.volume);
        foreach (AudioSource effect in new[] { SoundController.inst.Effect, SoundController.inst.PAttack, SoundController.inst.EAttack, SoundController.inst.EBAttack })
            Assert.Equal(0.7f, effect.volume);

        Run("tap SettingOpen", "toggle BGMSound on", "toggle EffectSound off", "tap SettingClose");
        Assert.Equal(0.7f, SoundController.inst.BGM.volume);
        Assert.Equal(0f, SoundController.inst.EBAttack.volume);
    }

    [Fact]
    public void SpeedButtonSwitchesAndPausesKeepToIt()
    {
        Run("tap Speed");
        Assert.Equal(2f, Time.timeScale);
        Assert.Equal("SpeedOn", GameObject.Find("Speed").GetComponent<UnityEngine.UI.Image>().sprite.name);

        // Closing settings, returning after a killing hit and closing the evolution panel each
        // keep the doubled speed.
        Run("tap SettingOpen", "tap SettingClose");
        Assert.Equal(2f, Time.timeScale);
        Player.Hit(1000);
        Run("tap Return");
        Assert.Equal(2f, Time.timeScale);
        Player.level = 99;
        Data.gold = 1e9;
        Run("tap LevelUp", "tap EvolutionPanelClose");
        Assert.Equal(2f, Time.timeScale);

        Run("tap Speed");
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void MenuOpensAndExitPopUpRestoresTheSpeedItFound()
    {
        Assert.False(Active("ArtifactPanel"));
        Run("tap ArtifactMenu");
        Assert.True(Active("Artifact6"));

        Run("tap Speed", "tap Exit");
        Assert.Equal(0f, Time.timeScale);
        Run("tap ExitPopUpClose");
        Assert.Equal(2f, Time.timeScale);
    }

    [Fact]
    public void LeaderboardSignsInFirstAndShowsReportedScores()
    {
        Assert.True(PlayGamesPlatform.Instance.authenticated);

        // Signed out: the ranking button signs in before it shows the boards.
        PlayGamesPlatform.InitializeInstance(null);
        PlayGamesPlatform.Activate();
        Data.gold = 5;
        // The level-up to 2 supplies the score that the level leaderboard prints later.
        Run("tap Ranking", "tap LevelUp");
        Assert.True(PlayGamesPlatform.Instance.authenticated);

        // Console output is captured because the leaderboard display writes its scores there.
        var printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        Run("tap Ranking");
        Console.SetOut(console);
        Assert.Contains("leaderboard YOUR_LEVEL_LEADERBOARD_ID: 2", printed.ToString());
    }

    [Fact]
    public void WebPageOpensOverThePausedGameAndCloses()
    {
        // The web page pauses time to 0 whatever the speed, and closing it destroys the view and
        // restores the speed of 2.
        Run("tap Speed", "tap Web");
        WebViewObject page = Object.FindObjectOfType<WebViewObject>();
        Assert.Equal("https://www.facebook.com/example-game-page", page.url);
        Assert.True(page.visibility);
        Assert.True(Active("WebClose"));
        Assert.Equal(0f, Time.timeScale);

        Run("tap WebClose");
        Assert.Null(Object.FindObjectOfType<WebViewObject>());
        Assert.False(Active("WebClose"));
        Assert.Equal(2f, Time.timeScale);
    }
}
