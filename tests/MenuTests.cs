/*
 * Drives the menu screens and checks what each step leaves behind: panels that appear or vanish,
 * slide positions, stored prefs, the crystal balance and printed service output. Each test sends
 * named messages with Click, lets frames pass with Run or RunUntil, and then asserts on scene
 * objects looked up by path. The Crystals property reads and writes PersistValues.self.CryStal
 * directly, so a test can seed a balance and then check the exact amount a purchase deducts. The
 * prices, item ids and achievement ids in the asserts are the values the game is expected to use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Reading and writing this goes straight to the persisted crystal count. Setting it seeds a
    /// balance before a purchase, and reading it lets a test check the exact deduction.
    /// </summary>
    static int Crystals
    {
        get { return PersistValues.self.CryStal; }
        set { PersistValues.self.CryStal = value; }
    }

    [Fact]
    public void MenusSwitchAndSlide()
    {
        // The panel transform is captured once, before any click, so both anchor checks compare
        // against the same panel as it slides.
        Transform panel = Find("UI/Panel").transform;
        Click("UI", "ClickTreasure");
        Assert.NotNull(Find("UI/Panel/Treasure"));
        Assert.NotNull(Find("UI/Panel/Back"));
        // The slide gets ten frames. By then the panel must sit at the left anchor and the main
        // menu must be gone.
        Run(10);
        Near(Find("UI/LeftAnchor").transform.position, panel.position);
        Assert.Null(Find("UI/Panel/Main"));
        // Back reverses the slide. After ten frames the panel is at the right anchor, Main is
        // back, and both Back and Treasure are removed.
        Click("UI/Panel/Back/Button", "OnClick");
        Run(10);
        Near(Find("UI/RightAnchor").transform.position, panel.position);
        Assert.NotNull(Find("UI/Panel/Main"));
        Assert.Null(Find("UI/Panel/Back"));
        Assert.Null(Find("UI/Panel/Treasure"));

        Click("UI", "ClickStore");
        Run(10);
        // Opening the character panel from the store replaces the store and sets the back message
        // to BackToStore, so one Back press returns to the store rather than the main menu. A
        // second press, now bound to ClickBack, goes home.
        Click("UI", "ShowCharacterPanel");
        Assert.Null(Find("UI/Panel/Store"));
        Assert.Equal("BackToStore", PanelManager.me.backMessage.functionName);
        Click("UI/Panel/Back/Button", "OnClick");
        Assert.NotNull(Find("UI/Panel/Store"));
        Assert.Null(Find("UI/Character"));
        Assert.Equal("ClickBack", PanelManager.me.backMessage.functionName);
        Click("UI/Panel/Back/Button", "OnClick");
        Run(10);
        Assert.NotNull(Find("UI/Panel/Main"));
        Assert.Null(Find("UI/Panel/Store"));

        // Walks the start, role picker, help, chest and exit screens in order. Help hides the
        // picker until Help is dismissed. Engine.quit stays false while the exit confirm panel is
        // showing and turns true only after ExitGame is sent.
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Click("UI", "ShowHelp");
        Assert.Null(Find("UI/Choose"));
        Click("UI/Help", "OnClick");
        Assert.Null(Find("UI/Help"));
        Click("UI", "ChooseBack");
        Click("UI", "ShowChestPanel");
        Assert.Null(Find("UI/Panel/Main"));
        Click("UI", "CloseChestPanel");
        Click("UI", "ShowGameExit");
        Assert.NotNull(Find("UI/GameExit"));
        Assert.False(Engine.quit);
        Click("UI", "ExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheScoreScreenShowsRecordsAndTotals()
    {
        // Each record key is seeded with 10 plus its index, so the labels must read 10 through 15
        // in this order. The last key, total_play_time, is the one shown under the PlayCount
        // label.
        string[] keys = { "max_score", "max_crystal", "max_distance", "total_coin", "total_distance", "total_play_time" };
        for (int i = 0; i < keys.Length; i++)
        {
            PlayerPrefs.SetInt(keys[i], 10 + i);
        }
        Click("UI", "ClickScore");
        Assert.Equal(new[] { "10", "11", "12", "13", "14", "15" },
            new[] { "MaxScore", "MaxCoin", "MaxDistance", "TotalCoin", "TotalDistance", "PlayCount" }.Select(l => Text("UI/Panel/Score/" + l)));

        Click("UI/Panel/Back/Button", "OnClick");
        Run(10);
        // One full run that ends at the fail screen must raise the play count by one, from 15 to
        // 16.
        StartRun();
        Assert.True(RunUntil(() => Find("UI/Fail") != null));
        Click("UI", "ClickScore");
        Assert.Equal("16", Text("UI/Panel/Score/PlayCount"));
    }

    [Fact]
    public void AnAchievementMarksItsMissionAndIsReported()
    {
        // Unlocking 30102 before the mission panel opens must tick that mission's done mark and
        // leave its neighbour 30101 unticked. ShowAchievement then prints the id at 100%.
        PanelManager.me.AchievementUnlock("30102");
        Click("UI", "ClickMission");
        Assert.NotNull(Find("UI/Panel/Mission/30102/done"));
        Assert.Null(Find("UI/Panel/Mission/30101/done"));
        Assert.Contains("30102=100%", Printed(() => Click("UI", "ShowAchievement")));
    }

    [Fact]
    public void TheGameServiceSignsInAndShowsWhatWasReported()
    {
        // The test starts signed in. Of the two high scores, only the larger one, 120, is expected
        // on the board. The score 500 and achievement 30001 are sent while signed out, so they
        // never reach the service output, and ShowLeaderboard prints nothing at all while signed
        // out.
        Assert.True(PanelManager.me.isAuthenticate);
        PanelManager.me.ReportHighScore(120);
        PanelManager.me.ReportHighScore(80);
        PanelManager.me.ReportRichList(900);
        PanelManager.me.isAuthenticate = false;
        PanelManager.me.ReportHighScore(500);
        PanelManager.me.AchievementUnlock("30001");
        Assert.Equal("", Printed(() => Click("UI", "ShowLeaderboard")));
        PanelManager.me.isAuthenticate = true;
        string boards = Printed(() => Click("UI", "ShowLeaderboard"));
        Assert.Contains("high_score=120", boards);
        Assert.Contains("rich_list=900", boards);
        Assert.DoesNotContain("30001", Printed(() => Click("UI", "ShowAchievement")));
        // The achievement is still recorded locally as completed even though it was never
        // reported.
        Assert.Equal(1, Prefs("30001_completed"));
    }

    [Fact]
    public void TheShopSellsConsumablesAndUpgrades()
    {
        // Skill 20006 costs 300, so 2000 becomes 1700, and its amount goes up by one. The store
        // label shows the new balance after one frame.
        Crystals = 2000;
        Click("UI", "ClickStart");
        Click("UI", "ShowSkillsPanel");
        Click("UI/Skill/20006/Buy", "OnClick");
        Assert.Equal(1700, Crystals);
        Assert.Equal("1", Text("UI/Skill/20006/Amount"));
        Click("UI", "BackToStore");
        Run(1);
        Assert.Equal("1700", Text("UI/Panel/Store/Crystal"));

        // Upgrade 80000 costs 500 at level 0 and 750 at level 1. So 1700 - 500 = 1200, then 1200 -
        // 750 = 450 at level 2. The third OnBuy cannot be paid: the level stays at 2 and the
        // no-money warning opens. Buying the first level also completes 30301.
        Click("UI", "ShowUpgradesPanel");
        Assert.Equal("500", Text("UI/Upgrades/80000/Price"));
        Click("UI/Upgrades/80000/Buy", "OnClick");
        Assert.Equal(1200, Crystals);
        Assert.Equal(1, Prefs("80000_level"));
        Assert.Equal("750", Text("UI/Upgrades/80000/Price"));
        Assert.Equal(1, Prefs("30301_completed"));
        Click("UI/Upgrades/80000", "OnBuy");
        Click("UI/Upgrades/80000", "OnBuy");
        Assert.Equal(new[] { 450, 2 }, new[] { Crystals, Prefs("80000_level") });
        Assert.NotNull(Find("UI/MoneyWarnNoBuy"));
        // GetCrystal on the warning closes the warning and the upgrades panel and opens the coin
        // shop.
        Click("UI/MoneyWarnNoBuy", "GetCrystal");
        Assert.Null(Find("UI/MoneyWarnNoBuy"));
        Assert.NotNull(Find("UI/BuyCoin"));
        Assert.Null(Find("UI/Upgrades"));

        Click("UI", "ShowSkillsPanel");
        // The same warning path from the skills panel. With 100 crystals the 300 skill cannot be
        // bought, and GetCrystal closes the skills panel as well.
        Crystals = 100;
        Click("UI/Skill/20006/Buy", "OnClick");
        Click("UI/MoneyWarnNoBuy", "GetCrystal");
        Assert.Null(Find("UI/Skill"));
    }

    [Fact]
    public void AnUpgradeAtLevelFiveIsHiddenAndCountsFiveStars()
    {
        // Level 4 of 80001 is priced 5000, so 6000 leaves 1000. At level 5 the Buy button and the
        // price label are removed, so no further level is offered. 30303 completes while 30304
        // stays open.
        PlayerPrefs.SetInt("80001_level", 4);
        Crystals = 6000;
        Click("UI", "ShowUpgradesPanel");
        Assert.Equal("5000", Text("UI/Upgrades/80001/Price"));
        Click("UI/Upgrades/80001", "OnBuy");
        Assert.Equal(1000, Crystals);
        Assert.Null(Find("UI/Upgrades/80001/Buy"));
        Assert.Null(Find("UI/Upgrades/80001/Price"));
        Assert.Equal(1, Prefs("30303_completed"));
        Assert.Equal(0, Prefs("30304_completed"));
    }

    [Fact]
    public void CharactersAreBrowsedBoughtOnceAndPicked()
    {
        // Runner is the first character and already owned, so there is no Buy and no Prev. Next
        // shows Ninja at 3000. Buying Ninja leaves 2000, unlocks 10002 and swaps Buy for the
        // unlocked mark.
        Crystals = 5000;
        Click("UI", "ShowCharacterPanel");
        Assert.Equal("Runner", Text("UI/Character/Name"));
        Assert.NotNull(Find("UI/Character/Unlocked"));
        Assert.Null(Find("UI/Character/Buy"));
        Assert.Null(Find("UI/Character/Prev"));
        Click("UI/Character/Next", "OnClick");
        Assert.NotNull(Find("UI/Character/Ninja"));
        Assert.Null(Find("UI/Character/Runner"));
        Assert.Equal("3000", Text("UI/Character/Price"));
        Click("UI/Character/Buy", "OnClick");
        Assert.Equal(2000, Crystals);
        Assert.Equal(1, CharacterItem.GetUnlockedById("10002"));
        Assert.Null(Find("UI/Character/Buy"));
        Assert.NotNull(Find("UI/Character/Unlocked"));

        // The next character is the last one, since Next is gone, and it costs more than the 2000
        // left. Buy only opens the warning and the balance is unchanged. Prev returns to Ninja,
        // whose price label still reads 3000.
        Click("UI/Character/Next", "OnClick");
        Assert.Null(Find("UI/Character/Next"));
        Click("UI/Character/Buy", "OnClick");
        Assert.Equal(2000, Crystals);
        Assert.NotNull(Find("UI/MoneyWarnNoBuy"));
        Click("UI/Character/Prev", "OnClick");
        Assert.Equal(new[] { "Ninja", "3000" }, new[] { Text("UI/Character/Name"), Text("UI/Character/Price") });

        // After the panel is reopened, Icon1's collider is enabled and Icon2's is not. Clicking
        // Icon1 activates role model 1 under the runner and leaves role 9 inactive.
        Click("UI", "BackToStore");
        Click("UI", "ShowCharacterPanel");
        Assert.True(Get<Collider>("UI/Character/Icons/Icon1").enabled);
        Assert.False(Get<Collider>("UI/Character/Icons/Icon2").enabled);
        Assert.Equal("character1", Get<UISprite>("UI/Character/Icons/Icon1").spriteName);
        Click("UI/Character/Icons/Icon1", "OnClick");
        Assert.True(Runner.rolesTrans[1].gameObject.activeSelf);
        Assert.Same(Runner.transform, Runner.rolesTrans[1].parent);
        Assert.False(Runner.rolesTrans[9].gameObject.activeSelf);
    }

    [Fact]
    public void RolesWrapAndAreBoughtOnce()
    {
        // The picker opens on Tiger, Role9, priced 1000. MoveLeft wraps to role 11, Rabbit, and
        // Role9's price label is then hidden. Two MoveRight steps land on Snake.
        Crystals = 2500;
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Run(1);
        Assert.Equal("Tiger", Text("UI/Choose/RoleName"));
        Assert.Equal("1000", Text("UI/Choose/Roles/Role9/Price"));
        Click("UI/Choose/Roles", "MoveLeft");
        Run(1);
        Assert.Equal(11, ChooseRole.role);
        Assert.Equal("Rabbit", Text("UI/Choose/RoleName"));
        Assert.Null(Find("UI/Choose/Roles/Role9/Price"));
        Click("UI/Choose/Roles", "MoveRight");
        Click("UI/Choose/Roles", "MoveRight");
        Run(1);
        Assert.Equal("Snake", Text("UI/Choose/RoleName"));

        // Choosing Snake costs 2000 (2500 becomes 500). It stores 10010 as unlocked, activates
        // role model 10 and starts the run in the normal state.
        Click("UI/Choose/Roles", "ChooseMyRole");
        Assert.Equal(500, Crystals);
        Assert.Equal(1, Prefs("10010_unlocked"));
        Assert.Equal(PlayerState.normal, Runner.m_playerState);
        Assert.True(Runner.rolesTrans[10].gameObject.activeInHierarchy);

        // Back through pause to the menu. The owned role now shows a price of 0, and choosing it
        // again costs nothing.
        Click("UI", "ShowPause");
        Click("UI/Pause", "IShowMenu");
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Assert.Equal("0", Text("UI/Choose/Roles/Role10/Price"));
        Click("UI/Choose/Roles", "ChooseMyRole");
        Assert.Equal(500, Crystals);

        // One step right is a role that 500 cannot pay for. The balance stays the same, the
        // MoneyWarn panel opens, and the runner stays paused instead of starting.
        Click("UI", "ShowPause");
        Click("UI/Pause", "IShowMenu");
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Click("UI/Choose/Roles", "MoveRight");
        Click("UI/Choose/Roles", "ChooseMyRole");
        Assert.Equal(500, Crystals);
        Assert.NotNull(Find("UI/MoneyWarn"));
        Assert.Equal(PlayerState.pause, Runner.m_playerState);
    }

    [Fact]
    public void ThePickerTogglesOnlyOwnedBoosts()
    {
        // Only 20007 is owned, three of it, so ColorCrystal is the only toggle with an enabled
        // collider. Each label shows the owned count for its boost.
        ConsumerItem.AddAmountById("20007", 3);
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Assert.Equal(new[] { "0", "3", "0" }, new[] { "Revive", "ColorCrystal", "DoubleCrystal" }.Select(l => Text("UI/Choose/" + l)));
        Assert.Equal(new[] { false, true, false }, new[] { "Revive", "ColorCrystal", "DoubleCrystal" }.Select(l => Get<Collider>("UI/Choose/" + l).enabled));
        // Toggles are sent straight to the picker, and the expected attribute flags follow them:
        // ColorCrystal and Revivable are set and the multiplier is 2. Turning DoubleCrystal off
        // drops the multiplier back to 1.
        Click("UI/Choose", "OnSelectColorCrystal", true);
        Click("UI/Choose", "OnSelectRevive", true);
        Click("UI/Choose", "OnSelectDoubleCrystal", true);
        Assert.True(Runner.attribute.ColorCrystal && Runner.attribute.Revivable);
        Assert.Equal(2, Runner.attribute.Multiplier);
        Click("UI/Choose", "OnSelectDoubleCrystal", false);
        Assert.Equal(1, Runner.attribute.Multiplier);
    }

    [Fact]
    public void TheChestOpensWithAKeyOrCrystalsAndGivesAReward()
    {
        // With one key (20010), the open button shows the key amount and no crystal price. After
        // one frame exactly one reward object is lit. Within 40 frames that object goes dark while
        // exactly one object is still lit.
        ConsumerItem.AddAmountById("20010", 1);
        Crystals = 600;
        Click("UI", "ShowChestPanel");
        Assert.Equal("1", Text("UI/Chest/Open/Key/Amount"));
        Assert.Null(Find("UI/Chest/Open/Crystal"));
        ChestPanel chest = Get<ChestPanel>("UI/Chest");
        Run(1);
        GameObject first = chest.objs.Single(o => o.activeSelf);
        Assert.True(RunUntil(() => !first.activeSelf, 40));
        Assert.Single(chest.objs, o => o.activeSelf);

        // The first open uses the key: the key count drops to 0 and crystals stay at 600. The open
        // button is hidden until the draw ends, then returns priced in crystals.
        Click("UI/Chest/Open", "OnClick");
        Assert.Equal(new[] { 0, 600 }, new[] { ConsumerItem.GetAmountById("20010"), Crystals });
        Assert.Null(Find("UI/Chest/Open"));
        Assert.True(RunUntil(() => Find("UI/Chest/Open") != null, 70));
        Assert.NotNull(Find("UI/Chest/Open/Crystal"));
        // Exactly one of four rewards is expected: character 10002, one 20006, one 20008, or 1000
        // crystals (600 becomes 1600). The four indicators must therefore sum to 1.
        Assert.Equal(1, CharacterItem.GetUnlockedById("10002") + Prefs("20006_amount") + Prefs("20008_amount") + (Crystals == 1600 ? 1 : 0));

        // With no key left, each further open costs 500. At 100 crystals the warning opens and the
        // open button stays.
        int before = Crystals;
        Click("UI/Chest/Open", "OnClick");
        Assert.True(Crystals == before - 500);
        RunUntil(() => Find("UI/Chest/Open") != null, 70);
        Crystals = 100;
        Click("UI/Chest/Open", "OnClick");
        Assert.NotNull(Find("UI/MoneyWarnNoBuy"));
        Assert.NotNull(Find("UI/Chest/Open"));
    }

    [Fact]
    public void TheRewardIsDrawnByWeightAndGrows()
    {
        // Weights of 0, 0, 100, 0 make index 2 the only reward that can be drawn. The single paid
        // open turns 500 crystals into 0, and the prize is one 20008. No other reward may be
        // given, hence the sum of 0.
        ChestPanel chest = PanelManager.me.chestPanel.GetComponent<ChestPanel>();
        int[] weights = { 0, 0, 100, 0 };
        for (int i = 0; i < 4; i++)
        {
            chest.contents[i].probability = weights[i];
        }
        Crystals = 500;
        Click("UI", "ShowChestPanel");
        Click("UI/Chest/Open", "OnClick");
        // Thirty frames into the draw, the picked object must be scaled past 1.5. Its scale must
        // be back to exactly 1 once the open button returns.
        Run(30);
        Transform reward = chest.objs[2].transform;
        Assert.True(reward.gameObject.activeSelf);
        Assert.True(reward.localScale.x > 1.5f);
        Assert.True(RunUntil(() => Find("UI/Chest/Open") != null, 40));
        Assert.Equal(1, Prefs("20008_amount"));
        Assert.Equal(1, reward.localScale.x);
        Assert.Equal(0, CharacterItem.GetUnlockedById("10002") + Prefs("20006_amount") + Crystals);
    }

    [Fact]
    public void SoundPlaysOnlyWhileOn()
    {
        // Sound starts on. ClickSound turns it off and swaps the SoundOn mark for SoundOff.
        Click("UI", "ClickSetting");
        Assert.NotNull(Find("UI/Panel/Setting/SoundOn"));
        Click("UI/Panel/Setting", "ClickSound");
        Assert.False(SoundOpen.isSoundOpen);
        Assert.Null(Find("UI/Panel/Setting/SoundOn"));
        Assert.NotNull(Find("UI/Panel/Setting/SoundOff"));
        AudioSource coin = Find("Music/eat_crystal").GetComponent<AudioSource>();

        // Coins on the first road mean one is picked up within eight frames. While sound is off,
        // the start sound, the coin sound and the runner's background and water loops must all be
        // silent.
        Road(0).ShowCoins(true);
        StartRun();
        Assert.False(Find("Main Camera/Start").GetComponent<AudioSource>().isPlaying);
        Run(8);
        Assert.Equal(1, Runner.attribute.CurCoin);
        Assert.False(coin.isPlaying || Runner.backgroundSound.isPlaying || Runner.waterSound.isPlaying);

        // Turning sound back on mid-run makes the next coin pickup and the water loop audible.
        Click("UI/Panel/Setting", "ClickSound");
        Assert.True(SoundOpen.isSoundOpen);
        Run(5);
        Assert.Equal(2, Runner.attribute.CurCoin);
        Assert.True(coin.isPlaying && Runner.waterSound.isPlaying);
    }

    [Fact]
    public void TheHomePageIsOpened()
    {
        Click("UI", "ClickSetting");
        // The home button is checked only through printed output, which must record an OpenURL
        // call for the home page.
        Assert.Contains("OpenURL: http://home.example", Printed(() => Click("UI/Panel/Setting", "OpenHomeWeb")));
    }
}
