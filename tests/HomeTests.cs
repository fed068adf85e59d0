/*
 * Checks the splash and the home scene through the GameTest harness. Each test drives the game
 * with text commands passed to Run, then reads the active scene index, object state, PlayerPrefs
 * and the Engine.Played sound log. Run returns what was printed, so its messages can be asserted
 * as well. The tests expect to begin at home, build index 1. The exit test is the exception: it
 * runs the host assembly as a separate process and watches it end.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Jobs 1 to 6: the splash and the home scene.
public class HomeTests : GameTest
{
    [Fact]
    public void LaunchOpensHomeAndKeepsOneOfEachSharedObject()
    {
        // The harness has already passed the splash, so the game is at home, build index 1.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        AudioManager first = AudioManager.Instance;
        // Starting scene 0 again replays the splash. After 0.1 s it must hand over to home and
        // keep the existing AudioManager rather than make a new one.
        Engine.Start(0);
        Run("wait 0.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Same(first, AudioManager.Instance);
        // Each shared object must exist exactly once, so a second pass through the splash must not
        // leave duplicates.
        foreach (var type in new[] { typeof(AudioManager), typeof(UIState), typeof(MisionSprite), typeof(ShopSprite), typeof(CustomMoreGames), typeof(GameAdds) })
            Assert.Single(Object.FindObjectsOfType(type));
        NoErrors();
    }

    [Fact]
    public void PlayOpensTheMapWithAClick()
    {
        // Zeroing the time scale first shows that gameStartmethod itself sets it back to 1.
        Time.timeScale = 0;
        Run("click PlayButton gameStartmethod");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("UIClick: click", Engine.Played);
    }

    [Fact]
    public void PanelsAndTheBackKey()
    {
        // Commands read as "click", the object, the handler the click must reach, then an optional
        // argument. Handler names are written exactly as the scene spells them.
        Run("click HelpButton showethod HelpPanel");
        Assert.True(Find("HelpPanel").activeSelf);
        Run("click CloseHelp hidemethod HelpPanel");
        Assert.False(Find("HelpPanel").activeSelf);

        Run("click SettingsButton playSettingsAnimation");
        // Each press of the settings button flips the menu animation between down and up.
        Assert.Equal("down", Find<Animator>("SettingsMenu").CurrentState);
        Run("click SettingsButton playSettingsAnimation");
        Assert.Equal("up", Find<Animator>("SettingsMenu").CurrentState);

        Run("click ExitNo hidemethod ExitPanel");
        // ExitPanel is closed, so its button is inactive. Run prints a message for such a click
        // instead of failing the test.
        Assert.Contains("no active object named ExitNo", output.ToString());
        // With the help panel open, Escape closes only that panel and does not also open the exit
        // panel.
        Run("click HelpButton showethod HelpPanel", "key Escape");
        Assert.False(Find("HelpPanel").activeSelf);
        Assert.False(Find("ExitPanel").activeSelf);
        Run("key Escape");
        Assert.True(Find("ExitPanel").activeSelf);
        Run("key Escape");
        Assert.False(Find("ExitPanel").activeSelf);

        // Escape opens the exit panel, and exityesbutton on MoreGames closes it while showing more
        // games. The next Escape hides more games without reopening the exit panel.
        Run("key Escape", "click MoreGames exityesbutton");
        Assert.False(Find("ExitPanel").activeSelf);
        Assert.True(CustomMoreGames.instance.MoreGamesShown);
        Run("key Escape");
        Assert.False(CustomMoreGames.instance.MoreGamesShown);
        Assert.False(Find("ExitPanel").activeSelf);
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        // The exit is watched in a child process, because ending the program inside the test would
        // end the test run too. The child gets its own temporary prefs file through PREFS_FILE.
        string dll = typeof(Host).Assembly.Location;
        var start = new ProcessStartInfo("dotnet", "\"" + dll + "\"") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["PREFS_FILE"] = Path.GetTempFileName();
        using (Process game = Process.Start(start))
        {
            game.StandardInput.WriteLine("key Escape");
            game.StandardInput.WriteLine("click ExitYes exitmethod");
            // If the program were still reading input, show would print a sounds line. Its absence
            // means exitmethod ended the process first.
            game.StandardInput.WriteLine("show");
            // Closing input lets the child reach the end of its commands, and ReadToEnd returns
            // once its output closes. The wait is bounded at 20 seconds.
            game.StandardInput.Close();
            string printed = game.StandardOutput.ReadToEnd();
            Assert.True(game.WaitForExit(20000));
            Assert.DoesNotContain("sounds:", printed);
        }
    }

    [Fact]
    public void MusicChoiceIsAppliedSavedAndKeptAcrossStarts()
    {
        // The toggle is checked on three sources at different points: the main music, the click
        // sound and the helicopter sound.
        Run("click MusicButton ToggleMusic");
        Assert.Equal("MusicOff", Find<Image>("MusicButton").sprite.name);
        Assert.True(AudioManager.Instance.mainmusic.mute);
        Engine.Played.Clear();
        // With music off, PlayClick must leave nothing in the sound log.
        AudioManager.Instance.PlayClick();
        Assert.Empty(Engine.Played);

        // Reset is given the same prefs file, so the new Host starts like a relaunch that keeps
        // the saved choice.
        Engine.Reset(Engine.PrefsFile);
        new Host(output).Start();
        Assert.Equal("MusicOff", Find<Image>("MusicButton").sprite.name);
        Assert.True(AudioManager.Instance.uiClick.mute);
        Run("click MusicButton ToggleMusic");
        Assert.Equal("MusicOn", Find<Image>("MusicButton").sprite.name);
        Assert.False(AudioManager.Instance.hellicopters.mute);
        // After music is turned back on, the saved Music value is 0, so 0 stands for music on.
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
    }

    [Fact]
    public void FeedbackMailAndRating()
    {
        // Run takes several commands, runs them in order and returns all printed text together.
        string printed = Run("click RateButton showethod RatePanel", "click EmailButton EmailUs", "click StarButton GiveStar");
        Assert.Contains("OpenURL: mailto:quasavel@gmail.com?subject=FEEDBACK%2fSUGGESTION&body=Please%20Enter%20your%20message", printed);
        // The mail body carries percent-encoded device lines such as the brand. On the first
        // printed line holding the mail link, spaces must come out as %20 and never as '+'.
        Assert.Contains("Brand%3a%20PC%0a%0aModel%3a%20", printed);
        Assert.DoesNotContain("+", printed.Split('\n').First(l => l.Contains("mailto:")));
        Assert.Contains("OpenURL: market://details?id=com.jaltedex.zombieshoot", printed);
        // GiveStar opens the store page and saves 1 under RateUsRingsSet.
        Assert.Equal(1, PlayerPrefs.GetInt("RateUsRingsSet"));
        Run("click CloseRate HidePanel");
        Assert.False(Find("RatePanel").activeSelf);
    }

    [Fact]
    public void DecorationSwingsBetweenPlusAndMinusItsAngle()
    {
        Transform sign = Find("Pendulum").transform;
        // low and high start at 360 and -360, so the first frame replaces both.
        float low = 360, high = -360;
        for (int i = 0; i < 60 * 6; i++)
        {
            Engine.Frame();
            // Euler z lies between 0 and 360, so values above 180 are shifted down. For example,
            // 345 becomes -15, which makes a swing around zero comparable.
            float z = sign.eulerAngles.z > 180 ? sign.eulerAngles.z - 360 : sign.eulerAngles.z;
            low = Mathf.Min(low, z);
            high = Mathf.Max(high, z);
        }
        // Over 360 frames the swing should reach about 15 degrees each way. The bound of 15.01
        // allows for float rounding.
        Assert.InRange(low, -15.01f, -14.5f);
        Assert.InRange(high, 14.5f, 15.01f);
    }
}
