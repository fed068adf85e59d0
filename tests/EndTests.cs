/*
 * Plays missions through the test host to check how they end. Completing a mission's targets
 * brings a helicopter, hides the hero and saves the results. The hero's death fails the mission.
 * Pausing stops scaled time and mutes the music. The end panels' buttons lead to replay, the level
 * map or home. Each test opens a mission with GameTest's Mission, which buys and equips hero 0 and
 * gun 0, sets the mission prefs and starts build scene 3, then advances the engine with Run
 * commands and checks texts, active flags, PlayerPrefs and the sounds in Engine.Played.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 26 to 29: winning, losing, pause and what comes after.
public class EndTests : GameTest
{
    static string Text(string name) { return Find<Text>(name).text; }

    /// <summary>
    /// 100 damage and 1.6 seconds are what TheHeroKilledFailsTheMission needs before "Mission Fail"
    /// shows, so the end-panel buttons are there to click afterwards.
    /// </summary>
    void Lose()
    {
        Hero.GetDamage(100, Vector3.zero);
        Run("wait 1.6");
    }

    [Fact]
    public void TheHelicopterBombsTakesTheHeroAndTheResultsAreSaved()
    {
        Mission(1);
        PlayerPrefs.SetInt("UnlockLevels", 3);
        Hero.healthController.isProtected = true;
        // Twenty ZOMBIES targets, the "0/20" count the pause test shows for mission 1, which
        // completes the mission.
        for (int i = 0; i < 20; i++) MissionManager.ProcessTarget("ZOMBIES");
        MissionManager._coin = 5;
        MissionManager._cash = 2;
        Run("wait 0.1");
        Assert.True(Find("Helicopter").activeSelf);
        Assert.True(AudioManager.Instance.hellicopter.activeSelf);
        Assert.False(Find<CameraMove>("Camera").enabled);
        Run("wait 1.5");
        Assert.Equal(4, Engine.Played.Count(s => s == "Explosion: explosion"));
        Run("touch 200 300", "press Joystick", "wait 1", "release Joystick", "touch");
        Assert.False(Hero.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Mission1"));
        // UnlockLevels was already 3, above mission 1, so winning mission 1 leaves it there;
        // EachKindOfMissionIsWon sees it rise to mission + 1 instead.
        Assert.Equal(3, PlayerPrefs.GetInt("UnlockLevels"));
        Run("wait 4");
        Assert.Equal(new[] { "Mission Completed", "20", "5", "2" }, new[] { Text("Result"), Text("Kills"), Text("Coins"), Text("Cash") });
        // After the 4-second wait, the 5 coins and 2 cash set above are in GameData, and the 20
        // kills are kept under "Zombie".
        Assert.Equal(new[] { 5, 2, 20 }, new[] { GameData.GetCoin(), GameData.GetCash(), PlayerPrefs.GetInt("Zombie") });
        Assert.False(Find("GameEndPanel").activeSelf);
        Run("click LevelButton levelMethod", "wait 0.1");
        Assert.Equal(new[] { "5", "2" }, new[] { Text("Coins"), Text("Cash") });
        NoErrors();
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(9)]
    [InlineData(20)]
    public void EachKindOfMissionIsWon(int mission)
    {
        Mission(mission);
        Hero.healthController.isProtected = true;
        Hero.magnetCoin = true;
        string kind = MissionManager.missionData.targetName;
        if (kind == "CLOCK") Run("wait " + (MissionManager.missionData.missionTotalTarget + 1));
        if (kind == "FLAG") Hero.transform.position = new Vector3(500, 0, 0);
        if (kind == "BOSS")
        {
            // At most 300 frames are stepped for the boss clone to appear; if it never does,
            // Find's First throws and the test fails.
            for (int i = 0; i < 300 && GameObject.Find("Boss(Clone)") == null; i++) Engine.Frame();
            Find<LittleZombieController>("Boss(Clone)").GetDamage(300, Vector3.zero);
        }
        // Two targets per such mission, GasTank0 and GasTank1 or ArcadeBox0 and ArcadeBox1, each
        // given 30 damage.
        for (int i = 0; i < 2; i++)
        {
            if (kind == "GAS_BOXES") Find<TargetObject>("GasTank" + i).GetDamage(30, Vector3.zero);
            if (kind == "GREEN_COINS") Find<TargetObject>("ArcadeBox" + i).GetDamage(30, Vector3.zero);
        }
        Run("wait 10");
        Assert.True(Find("Helicopter").activeSelf);
        Hero.transform.position = At("PickUpPoint");
        Run("wait 4.5");
        Assert.Equal("Mission Completed", Text("Result"));
        Assert.Equal(1, PlayerPrefs.GetInt("Mission" + mission));
        // Mission() set UnlockLevels to the mission number, so a win raises it by one: mission 9
        // leaves 10.
        Assert.Equal(mission + 1, PlayerPrefs.GetInt("UnlockLevels"));
        // GameEndPanel shows only after mission 20, the highest mission in the data.
        Assert.Equal(mission == 20, Find("GameEndPanel").activeSelf);
    }

    [Fact]
    public void TheHeroKilledFailsTheMission()
    {
        Mission(1);
        LittleZombieController zombie = Zombie(5, 0);
        MissionManager._coin = 3;
        Hero.GetDamage(100, Vector3.zero);
        Run("wait 0.1");
        Assert.Contains("PlayerGetHurt: hero_die", Engine.Played);
        Assert.False(Find("Hand").activeSelf);
        Assert.Equal("Dead", Hero.GetComponent<Animator>().CurrentState);
        Run("wait 1.6");
        Assert.False(zombie.gameObject.activeSelf);
        // One interstitial is asked for on this loss; after NoAds is bought below, a second loss
        // leaves the count at 1.
        Assert.Equal(1, GameAdds.instance.interstitialsAsked);
        Assert.Equal(new[] { "Mission Fail", "3" }, new[] { Text("Result"), Text("Coins") });
        Assert.Equal(3, GameData.GetCoin());

        // GameTest resets paid to false for every test, so this purchase lasts only for this test.
        Prime31.GoogleIAB.paid = true;
        Run("click LevelButton levelMethod", "wait 0.1", "click Wallet ShowPurchasePanel", "wait 0.1", "click NoAdsButton NoAds");
        Mission(1);
        Lose();
        Assert.Equal("Mission Fail", Text("Result"));
        Assert.Equal(1, GameAdds.instance.interstitialsAsked);
    }

    [Fact]
    public void PauseFreezesAndSilencesUntilResumedOrBack()
    {
        Mission(1);
        Run("click PauseButton PauseGame");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioManager.Instance.mainmusic.mute);
        Assert.Equal(new[] { "Kill 20 zombies", "0/20" }, new[] { Text("MissionText"), Text("MissionProgress") });
        Assert.Equal("ZOMBIES", Find<Image>("MissionIcon").sprite.name);
        float time = Time.time;
        Run("wait 1");
        // Compared exactly: with timeScale at 0, "wait 1" must not add even a fraction to
        // Time.time.
        Assert.Equal(time, Time.time);
        Run("click ResumeButton Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioManager.Instance.mainmusic.mute);
        Assert.False(Find("PausePanel").activeSelf);

        // With the helicopter shown, going to the background pauses and silences its sound object;
        // coming back and pressing Escape resumes at timeScale 1 and brings the sound back.
        Scripts.levelScript.HelicopterAppear();
        Run("wait 0.1", "background");
        Assert.True(Find("PausePanel").activeSelf);
        Assert.False(AudioManager.Instance.hellicopter.activeSelf);
        Run("foreground", "key Escape");
        Assert.Equal(1, Time.timeScale);
        Assert.True(AudioManager.Instance.hellicopter.activeSelf);

        // With music switched off, a pause and resume must leave the main music muted, not unmute
        // it.
        PlayerPrefs.SetInt("Music", 1);
        AudioManager.Instance.SetMusicState(false);
        Run("click PauseButton PauseGame", "click ResumeButton Resume");
        Assert.True(AudioManager.Instance.mainmusic.mute);
    }

    [Fact]
    public void AfterAGameReplayLevelsHomeRateUsAndMoreGames()
    {
        Mission(1);
        Lose();
        Run("click RateUsButton ShowRateUsPanel");
        Assert.True(Find("RateUsPanel").activeSelf);
        Assert.False(Find("GameOverPanel").activeSelf);
        Run("key Escape");
        Assert.False(Find("RateUsPanel").activeSelf);
        Assert.True(Find("GameOverPanel").activeSelf);
        Run("click MoreGamesButton exityesbutton");
        Assert.True(CustomMoreGames.instance.MoreGamesShown);
        Run("key Escape");
        Assert.False(CustomMoreGames.instance.MoreGamesShown);

        Run("click ReplayButton replaytheGame", "wait 0.1");
        // Replay reloads build scene 3, the level button leads to scene 2 and the home button to
        // scene 1.
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.False(SmartPool.gameOver);
        Assert.True(Hero.gameObject.activeSelf);
        Lose();
        Run("click LevelButton levelMethod");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Mission(1);
        Lose();
        Run("click HomeButton homeMethod");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        Mission(1);
        Run("click PauseButton PauseGame", "click PauseLevelButton levelMethod", "wait 0.1", "show");
        // Run returns only what the host printed for these commands, so the click sound must come
        // from opening Mission1's info.
        Assert.Contains("sounds: UIClick: click", Run("click Mission1 LoadMissionInfo 1", "show"));
        NoErrors();
    }
}
