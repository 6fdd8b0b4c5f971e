/*
 * Tests how a run ends: death with its records and fail panel, the revive boost, paying crystals
 * to go on, the game-over top-five table, and pause with its resume countdown. Each test drives
 * the game through the GameTest helpers. It clicks UI messages by path, runs frames, and then
 * checks labels, prefs, player state and time scale. The helpers here put a run into the dead
 * state, and write or read the five highScore prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
    static bool Dead()
    {
        return Runner.m_playerState == PlayerState.dead;
    }

    /// <summary>
    /// Starts a run, lets it go for 10 frames, kills the runner and waits up to 90 frames for the
    /// fail panel; both crystal tests begin from here.
    /// </summary>
    static void DieToTheFailPanel()
    {
        StartRun();
        Run(10);
        Runner.Dead(true);
        Assert.True(RunUntil(() => Find("UI/Fail") != null, 90));
    }

    [Fact]
    public void DeathEndsTheRunWithRecordsAndTheFailPanel()
    {
        // The records start at 990 distance and 95 coins so the sums can be checked: 990 plus this
        // run's distance, and 95 plus the 5 crystals picked up, which gives 100.
        PlayerPrefs.SetInt("total_distance", 990);
        PlayerPrefs.SetInt("total_coin", 95);
        // Coins are shown on a road piece at z 0 so the run has some to collect; the asserts below
        // expect 5.
        Road(0).ShowCoins(true);
        StartRun();
        // With no input, the runner must die within 150 frames, with the death animation and the
        // wall sound playing and the body hidden.
        Assert.True(RunUntil(Dead, 150));
        Assert.True(Model.ani.IsPlaying("dead"));
        Assert.True(Model.hitWallSound.isPlaying);
        Assert.False(Model.body.activeSelf);
        // After 40 more frames the body is shown again, and the fail panel must follow within 60
        // frames.
        Run(40);
        Assert.True(Model.body.activeSelf);
        Assert.True(RunUntil(() => Find("UI/Fail") != null, 60));

        int distance = (int)Runner.attribute.CurDistance;
        int score = (int)Runner.attribute.CurScore;
        Assert.Equal(5, Runner.attribute.CurCoin);
        Assert.Equal("Distance : " + distance, Text("UI/Fail/Distance"));
        Assert.Equal("Score : " + score, Text("UI/Fail/Score"));
        Assert.Equal("Crystal : 5", Text("UI/Fail/Crystal"));
        Assert.Equal(5, PersistValues.self.CryStal);
        // Each max_ record takes this run's value because the engine and prefs were cleared, and
        // total_play_time counts this one run.
        Assert.Equal(new[] { score, 5, distance, 1 }, new[] { Prefs("max_score"), Prefs("max_crystal"), Prefs("max_distance"), Prefs("total_play_time") });
        Assert.Equal(new[] { 990 + distance, 100 }, new[] { Prefs("total_distance"), Prefs("total_coin") });
        Assert.Equal(new[] { 1, 0, 1, 0 }, new[] { "30001", "30002", "30101", "30102" }.Select(id => Prefs(id + "_completed")));
        // The leaderboard click is checked by what it prints, which must hold high_score= and the
        // score.
        Assert.Contains("high_score=" + score, Printed(() => Click("UI", "ShowLeaderboard")));
    }

    [Fact]
    public void TheReviveBoostBringsTheRunnerBackOnce()
    {
        // One revive boost of id 20006 is put in stock and selected on the choose panel before
        // play.
        ConsumerItem.AddAmountById("20006", 1);
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Click("UI/Choose", "OnSelectRevive", true);
        Click("UI", "ClickPlay");
        // Invincibility is kept high only while the runner turns with A at the first street, and
        // is then set back to 0.
        Runner.invincibleLastTime = 1000;
        StreetUtil street = MapManager.self.streets[0];
        TurnAt(street, KeyCode.A);
        Runner.invincibleLastTime = 0;
        Run(5);
        Runner.Dead(true);
        // The revive counts down 3, 2, 1. At 3 the runner already stands on the street's end1
        // marker, the end of the way it turned into.
        Assert.True(RunUntil(() => Text("UI/Play/CountDownLabel") == "3", 90));
        Near(street.transform.FindChild("end1").position, Runner.transform.position);
        Assert.True(RunUntil(() => Text("UI/Play/CountDownLabel") == "2", 40));
        Assert.True(RunUntil(() => Text("UI/Play/CountDownLabel") == "1", 40));
        Assert.True(RunUntil(() => Runner.m_playerState == PlayerState.normal, 40));
        Assert.Null(Find("UI/Play/CountDownLabel"));
        // After the countdown the runner is back to normal with about 2 seconds of invincibility,
        // and there is no fail panel.
        Assert.InRange(Runner.invincibleLastTime, 1.9f, 2);
        Assert.Null(Find("UI/Fail"));

        // The boost is used up, so a second death 70 frames later goes to the fail panel.
        Run(70);
        Runner.Dead(true);
        Assert.True(RunUntil(() => Find("UI/Fail") != null, 90));
    }

    [Fact]
    public void PayingCrystalsContinuesTheRunAtTheLastSavePoint()
    {
        DieToTheFailPanel();
        // The fail panel stops time with timeScale 0, yet frames still run and its save-me count
        // falls: it shows 8 after one frame and 7 after 44 more.
        Assert.Equal(0, Time.timeScale);
        Run(1);
        Assert.Equal("8", Text("UI/Fail/SaveMe/Count"));
        Assert.Equal("500", Text("UI/Fail/SaveMe/Cost"));
        Run(44);
        Assert.Equal("7", Text("UI/Fail/SaveMe/Count"));
        // With 600 crystals the 500 cost is paid, which leaves 100. The run goes on at timeScale 1
        // with about 4 seconds of acceleration, from the position of the My_Last object.
        PersistValues.self.CryStal = 600;
        Click("UI", "HaveBeenSaved");
        Run(1);
        Assert.Equal(100, PersistValues.self.CryStal);
        Assert.Equal(PlayerState.normal, Runner.m_playerState);
        Assert.Equal(1, Time.timeScale);
        Assert.InRange(Runner.accelerationLastTime, 3.9f, 4);
        Near(Find("My_Last").transform.position, Runner.transform.position);
        Assert.Null(Find("UI/Fail"));
        Assert.NotNull(Find("UI/Play"));
    }

    [Fact]
    public void TooFewCrystalsWarnAndTheCountdownEndsInGameOver()
    {
        DieToTheFailPanel();
        // With no crystals the save fails: a money warning shows, the runner stays dead and the
        // count stays at 8. The count then runs out into the game-over panel within 250 frames,
        // and timeScale is back to 1.
        Click("UI", "HaveBeenSaved");
        Run(5);
        Assert.NotNull(Find("UI/MoneyWarn"));
        Assert.True(Dead());
        Assert.Equal("8", Text("UI/Fail/SaveMe/Count"));
        Assert.True(RunUntil(() => Find("UI/GameOver") != null, 250));
        Assert.Null(Find("UI/Fail"));
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Writes the scores in order to highScore0, highScore1 and so on; Table reads the first five
    /// back.
    /// </summary>
    static void SetTable(params int[] scores)
    {
        for (int i = 0; i < scores.Length; i++)
        {
            PlayerPrefs.SetInt("highScore" + i, scores[i]);
        }
    }

    static int[] Table()
    {
        return Enumerable.Range(0, 5).Select(i => Prefs("highScore" + i)).ToArray();
    }

    [Fact]
    public void GameOverPutsTheScoreIntoTheTopFiveAndRestarts()
    {
        SetTable(50, 40, 30, 20, 10);
        // A score of 35 goes between 40 and 30 and pushes 10 off the end of the five; Best shows
        // the top entry, 50.
        Runner.attribute.CurScore = 35;
        Click("UI", "ShowRanking");
        Assert.Equal(new[] { 50, 40, 35, 30, 20 }, Table());
        Assert.Equal("Score : 35", Text("UI/GameOver/Score"));
        Assert.Equal("50", Text("UI/GameOver/Best"));

        // Restart from game over starts a new run at once. Going back to main leaves the runner
        // paused, and the rank panel then lists the same five scores.
        Click("UI/GameOver", "NowRestart");
        Assert.Null(Find("UI/GameOver"));
        Assert.NotNull(Find("UI/Play"));
        Assert.Equal(PlayerState.normal, Runner.m_playerState);

        Click("UI", "ShowRanking");
        Click("UI", "GameOverBackMain");
        Assert.NotNull(Find("UI/Panel/Main"));
        Assert.Equal(PlayerState.pause, Runner.m_playerState);
        Click("UI", "ClickRank");
        Assert.Equal(new[] { "50", "40", "35", "30", "20" }, Enumerable.Range(1, 5).Select(i => Text("UI/Rank/" + i)));
    }

    /// <summary>
    /// A tied 40 goes in after the existing 40, which gives 50, 40, 40, 30, 20. A score of 5, below
    /// all five, leaves the table as it was.
    /// </summary>
    [Theory]
    [InlineData(40, new[] { 50, 40, 40, 30, 20 })]
    [InlineData(5, new[] { 50, 40, 30, 20, 10 })]
    public void AScoreGoesBelowAnEqualOne(int score, int[] expected)
    {
        SetTable(50, 40, 30, 20, 10);
        Runner.attribute.CurScore = score;
        Click("UI", "ShowRanking");
        Assert.Equal(expected, Table());
    }

    [Fact]
    public void PauseFreezesTheRunAndResumeCountsDown()
    {
        // Pause does nothing before a run starts, so no pause panel appears.
        Click("UI", "ShowPause");
        Assert.Null(Find("UI/Pause"));
        StartRun();
        Run(20);
        // While paused, timeScale is 0 and 10 frames leave the runner where it was; the panel
        // shows the distance cut to a whole number.
        Click("UI", "ShowPause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("" + (int)Runner.attribute.CurDistance, Text("UI/Pause/Distance"));
        Vector3 at = Runner.transform.position;
        Run(10);
        Near(at, Runner.transform.position);

        // Resume shows a countdown from 3, and time stays stopped for 60 frames. Within 40 more
        // frames time runs again, the countdown is gone, and 5 frames move the runner more than 5
        // units forward.
        Click("UI", "ResumeGame");
        Run(1);
        Assert.Equal("3", Text("UI/Play/CountDownLabel"));
        Assert.NotNull(Find("UI/Play/CountDown"));
        Run(59);
        Assert.Equal(0, Time.timeScale);
        Assert.True(RunUntil(() => Time.timeScale == 1, 40));
        Assert.Null(Find("UI/Play/CountDown"));
        Assert.Null(Find("UI/Play/CountDownLabel"));
        Run(5);
        Assert.True(Runner.transform.position.z > at.z + 5);

        Click("UI", "ShowPause");
        // Restart from the pause panel puts the runner back at z 0 in the normal state, with the
        // play panel showing.
        Click("UI/Pause", "IRestart");
        Assert.Equal(PlayerState.normal, Runner.m_playerState);
        Assert.Equal(0, Runner.transform.position.z);
        Assert.NotNull(Find("UI/Play"));

        Click("UI", "ShowPause");
        // The pause panel's Dialog child is switched on by hand, because Find sees only active
        // objects and Confirm could not be clicked otherwise. Confirming goes back to main with
        // the runner paused and timeScale 1.
        PanelManager.me.pausePanel.transform.FindChild("Dialog").gameObject.SetActive(true);
        Click("UI/Pause/Dialog", "Confirm");
        Assert.Null(Find("UI/Pause"));
        Assert.NotNull(Find("UI/Panel/Main"));
        Assert.Equal(PlayerState.pause, Runner.m_playerState);
        Assert.Equal(1, Time.timeScale);
    }
}
