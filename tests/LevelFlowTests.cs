/*
 * Drives whole game scenes through GameManager from the outside and checks menus, level labels,
 * ball movement, win and loss, revival, saving, settings and the escape panel. Each test boots a
 * scene with Game.Start, optionally as Android and with a prepare callback that seeds PlayerPrefs
 * or canned Java answers. It then advances play with Level.Run and injects collisions by object
 * name with Game.Hit. Calls the game makes into Java are read back by method name with Game.Java,
 * each entry holding one call's arguments, so Android tests assert on those records.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests
{
    [Fact]
    public void J1_StartShowsLevelNumbersAndContinue()
    {
        // With no saved level the game opens on lv1, so the labels read 1 and 2.
        GameManager game = Game.Start();
        Assert.Equal("lv1", SceneManager.GetActiveScene().name);
        Assert.Equal("1", game.CurrentLv.text);
        Assert.Equal("2", game.NextLv.text);
        // Off Android the continue button shows without any ad check.
        Assert.True(game.ContinueButton.activeSelf);
        Assert.True(game.MainMenu.activeSelf);
    }

    [Fact]
    public void J1_SavedLevelIsResumed()
    {
        Game.Start(prepare: () => PlayerPrefs.SetString("last", "lv11"));
        // The saved scene name lv11 is active after a few steps, and every label follows it: 11
        // current, 12 next, and 11 in the passed text.
        Level.Run(5);
        GameManager game = GameManager.instance;
        Assert.Equal("lv11", SceneManager.GetActiveScene().name);
        Assert.Equal("11", game.CurrentLv.text);
        Assert.Equal("12", game.NextLv.text);
        Assert.Equal("关卡 11\n 顺利通过", game.PassedLv.text);
    }

    [Fact]
    public void J1_ContinueFollowsTheAdOnAndroid()
    {
        // On Android the button follows the isAdReady answer: hidden with no canned answer, shown
        // when it is true.
        Assert.False(Game.Start(RuntimePlatform.Android).ContinueButton.activeSelf);
        Assert.True(Game.Start(RuntimePlatform.Android, () => AndroidJavaObject.Answer("isAdReady", true)).ContinueButton.activeSelf);
        // [0][0] is the first argument of the first isAdReady call, the string level_fail_mfzs.
        Assert.Equal("level_fail_mfzs", Game.Java("isAdReady")[0][0]);
    }

    [Fact]
    public void J2to4_PlayMovesTheBallAndProgressPauseStopsIt()
    {
        GameManager game = Game.Start();
        Transform ball = game.DefencePlayer.transform;
        Vector3 start = ball.position;
        // Before PlayButton the ball stays put however many steps pass.
        Level.Run(30);
        Assert.Equal(start, ball.position);

        game.PlayButton();
        Assert.False(game.MainMenu.activeSelf);
        Assert.True(game.GamePlayPanel.activeSelf);
        Level.Run(1);
        Stat progress = GameObject.Find("ProgressBar").GetComponent<Stat>();
        // One step after play the progress value is still 0.
        Assert.Equal(0, progress.MyCurrentValue);
        Level.Run(59);
        // After 60 steps in all the ball is 4 units further along x, the progress value equals x,
        // and the fill is x over 40, so x of 4 gives 0.1, to three decimals.
        Assert.Equal(start.x + 4, ball.position.x, 3);
        Assert.Equal(ball.position.x, progress.MyCurrentValue, 3);
        Assert.Equal(ball.position.x / 40, progress.GetComponent<Image>().fillAmount, 3);

        game.PauseButton();
        Assert.True(game.PausePanel.activeSelf);
        Vector3 paused = ball.position;
        Level.Run(30);
        // While paused the ball holds still; after BackPauseButton a single step moves it on
        // again.
        Assert.Equal(paused, ball.position);
        game.BackPauseButton();
        Assert.False(game.PausePanel.activeSelf);
        Level.Run(1);
        Assert.True(ball.position.x > paused.x);
    }

    [Fact]
    public void J5_EnemyHitLosesOnce()
    {
        GameManager game = Game.Start(RuntimePlatform.Android);
        game.PlayButton();
        Level.Run(60);
        // The progress reached before the hit reappears on the lose panel's own bar.
        float reached = GameObject.Find("ProgressBar").GetComponent<Stat>().MyCurrentValue;
        Vector3 rest = Camera.main.transform.position;

        Game.Hit(game.DefencePlayer, "Enemy 1");
        Level.Run(2);
        Assert.True(game.LosePanel.activeSelf);
        Assert.False(game.GamePlayPanel.activeSelf);
        Assert.Equal("death", game.Sounds.GetComponent<AudioSource>().clip.name);
        Assert.Equal(reached, GameObject.Find("ProgressBarLose").GetComponent<Stat>().MyCurrentValue);
        Assert.Equal("2", game.NextLvLose.text);
        // The camera no longer sits at its resting position after the loss.
        Assert.NotEqual(rest, Camera.main.transform.position);
        Vector3 ball = game.DefencePlayer.transform.position, hole = game.Player.transform.position;
        // Ten more steps leave both the ball and the Player object frozen.
        Level.Run(10);
        Assert.Equal(ball, game.DefencePlayer.transform.position);
        Assert.Equal(hole, game.Player.transform.position);

        Game.Hit(game.DefencePlayer, "Enemy 2");
        // After both enemy hits exactly one failLevel call is recorded, with Level0 and 0.
        Assert.Equal(new object[] { "Level0", "0" }, Assert.Single(Game.Java("failLevel")));
    }

    [Fact]
    public void J6_ContinueRevivesOnPc()
    {
        GameManager game = Game.Start();
        game.PlayButton();
        Game.Hit(game.DefencePlayer, "Enemy 1");
        // On PC Continue revives at once with no ad: the secondChance animator flag is set and the
        // ball moves forward again.
        game.Continue();
        Assert.False(game.LosePanel.activeSelf);
        Assert.True(game.GamePlayPanel.activeSelf);
        Assert.True(game.DefencePlayer.GetComponent<Animator>().GetBool("secondChance"));
        float x = game.DefencePlayer.transform.position.x;
        Level.Run(10);
        Assert.True(game.DefencePlayer.transform.position.x > x);
    }

    [Fact]
    public void J6_AndroidAdResultDecides()
    {
        GameManager game = Game.Start(RuntimePlatform.Android);
        game.PlayButton();
        Game.Hit(game.DefencePlayer, "Enemy 1");
        GameObject ads = GameObject.Find("ADManager");

        // On Android Continue opens the level_fail_mfzs ad; its outcome comes back as a
        // VideoCallBack message of the form name#result sent to ADManager.
        game.Continue();
        Assert.Contains(Game.Java("openAd"), a => (string)a[0] == "level_fail_mfzs");
        ads.SendMessage("VideoCallBack", "level_fail_mfzs#false");
        // A false result keeps the lose panel and adds a failLevel call, two in all with the one
        // from the hit.
        Assert.Equal(2, Game.Java("failLevel").Length);
        Assert.True(game.LosePanel.activeSelf);

        game.Continue();
        // A true result closes the lose panel and returns to gameplay.
        ads.SendMessage("VideoCallBack", "level_fail_mfzs#true");
        Assert.False(game.LosePanel.activeSelf);
        Assert.True(game.GamePlayPanel.activeSelf);
    }

    [Fact]
    public void J7_FinishWins()
    {
        GameManager game = Game.Start();
        game.PlayButton();
        Game.Hit(game.DefencePlayer, "Finish");
        Assert.True(game.WinPanel.activeSelf);
        Assert.False(game.GamePlayPanel.activeSelf);
        // Finish wins: both particle systems play, the win clip is set and the ball stops.
        Assert.True(game.ParticlesOne.isPlaying && game.ParticlesTwo.isPlaying);
        Assert.Equal("win", game.Sounds.GetComponent<AudioSource>().clip.name);
        Vector3 ball = game.DefencePlayer.transform.position;
        Level.Run(10);
        Assert.Equal(ball, game.DefencePlayer.transform.position);
    }

    [Fact]
    public void J8_NextLevelSavesAndLoadsWrappingAfterTheLast()
    {
        // From lv1 the next level saves lv2 under the key last and loads it, reporting finishLevel
        // Level0 and startLevel Level1, one below each scene number.
        Game.Start(RuntimePlatform.Android).NextLevelButton();
        Level.Run(1);
        Assert.Equal("lv2", PlayerPrefs.GetString("last", ""));
        Assert.Equal("lv2", SceneManager.GetActiveScene().name);
        Assert.Equal("2", GameManager.instance.CurrentLv.text);
        Assert.Equal("Level0", Game.Java("finishLevel")[0][0]);
        Assert.Equal("Level1", Game.Java("startLevel")[0][0]);

        // From lv60 the next level wraps to lv1, saved as such and loaded at build index 0.
        Game.Start(prepare: () => PlayerPrefs.SetString("last", "lv60")).NextLevelButton();
        Level.Run(1);
        Assert.Equal("lv1", PlayerPrefs.GetString("last", ""));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void J9_RestartDuringPauseReloadsTheSameLevel()
    {
        GameManager game = Game.Start(prepare: () => PlayerPrefs.SetString("last", "lv3"));
        game.PlayButton();
        game.PauseButton();
        game.Restart();
        Level.Run(1);
        // Restart from the pause panel leaves time scale at 1, reloads lv3 and brings a new
        // GameManager instance whose main menu shows.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("lv3", SceneManager.GetActiveScene().name);
        Assert.NotSame(game, GameManager.instance);
        Assert.True(GameManager.instance.MainMenu.activeSelf);
    }

    [Fact]
    public void J10_PrivacyOncePerClickHoweverOftenOpened()
    {
        GameManager game = Game.Start(RuntimePlatform.Android);
        game.OpenSettingPanel();
        game.OpenSettingPanel();
        Assert.True(game.SettingsPanel.activeSelf);
        // Though settings was opened twice, one click records exactly one Privacy call.
        GameObject.Find("Btn_privacy").GetComponent<Button>().onClick.Invoke();
        Assert.Single(Game.Java("Privacy"));
        game.CloseSettingPanel();
        Assert.False(game.SettingsPanel.activeSelf);
    }

    [Fact]
    public void J11_EscapeOnPcOpensNoPanel()
    {
        Game.Start();
        Escape();
        Assert.Null(GameObject.Find("ExitPanel(Clone)"));
        // On PC escape opens no ExitPanel clone and time keeps running.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void J11_EscapeOnAndroidOpensTheExitPanel()
    {
        Game.Start(RuntimePlatform.Android);
        Escape();
        Assert.NotNull(GameObject.Find("ExitPanel(Clone)"));
        // On Android escape opens the panel, stops time and opens the exit_game ad.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains(Game.Java("openAd"), a => (string)a[0] == "exit_game");
        Escape();
        // Btn_No closes the panel after a step and sets time scale back to 1.
        GameObject.Find("ExitPanel(Clone)").SendMessage("Btn_No");
        Level.Run(1);
        Assert.Null(GameObject.Find("ExitPanel(Clone)"));
        Assert.Equal(1, Time.timeScale);

        Escape();
        // Btn_Yes closes the panel and records one applicationExit call.
        GameObject.Find("ExitPanel(Clone)").SendMessage("Btn_Yes");
        Level.Run(1);
        Assert.Null(GameObject.Find("ExitPanel(Clone)"));
        Assert.Single(Game.Java("applicationExit"));
    }

    /// <summary>
    /// Presses Escape through Host and runs one step so the game handles the key before the test
    /// checks the scene.
    /// </summary>
    static void Escape()
    {
        Host.Press(KeyCode.Escape);
        Level.Run(1);
    }
}
