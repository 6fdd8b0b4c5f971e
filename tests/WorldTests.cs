/*
 * Exercises gameplay systems end to end through the GameTest helpers. Each fact builds a scene
 * piece, such as a road segment, a spawned object or the runner, and then drives frames with Run
 * or RunUntil or simulated clicks and keys. It then checks preferences, component state and
 * transforms. State is shared through PersistValues.self, PlayerPrefs and the Runner, so each test
 * seeds what it needs first, and several checks depend on step order, such as setting the
 * multiplier before adding coins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    [Fact]
    public void ATreasurePickedUpShowsFirstOnTheTreasureScreen()
    {
        // The segment at z 0 shows its treasure, and running until Z passes 50 carries the runner
        // across it.
        ObjectUtil road = Road(0);
        road.ShowTreasure(true);
        StartRun();
        RunUntil(() => Z > 50);
        // Single throws unless the pickup unlocked exactly one treasure.
        TreasureItem found = PersistValues.self.treasureItems.Single(t => t.Unlocked == 1);
        Assert.Equal(1, TreasureItem.CurTreasure);
        Assert.False(road.treasure.activeSelf);
        // The treasure screen is reached through pause, then menu, then treasure, so these clicks
        // must come in this order.
        Click("UI", "ShowPause");
        Click("UI/Pause", "IShowMenu");
        Click("UI", "ClickTreasure");
        Assert.Equal(found.imageName, Get<UISprite>("UI/Panel/Treasure/item01/treasure").spriteName);
        // With one treasure found, the second slot keeps the placeholder sprite.
        Assert.Equal("treasures_no", Get<UISprite>("UI/Panel/Treasure/item02/treasure").spriteName);
    }

    [Fact]
    public void TheLastLockedTreasureIsPickedAndItsAchievementsCome()
    {
        List<TreasureItem> treasures = PersistValues.self.treasureItems;
        // This unlocks indices 1 to 29, which is 29 items, leaving index 0 locked; unlocking index
        // 1 again must not raise the count past 29.
        for (int i = 1; i < 30; i++)
        {
            TreasureItem.SetUnlockById(treasures[i].id);
        }
        TreasureItem.SetUnlockById(treasures[1].id);
        Assert.Equal(29, TreasureItem.CurTreasure);
        // At 29 treasures, the first two achievement ids read completed and the third does not.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { "30201", "30202", "30203" }.Select(id => Prefs(id + "_completed")));
        ObjectUtil road = Road(0);
        road.ShowTreasure(true);
        // Sending OnTriggerEnter simulates contact without running frames, so index 0, the only
        // locked treasure, is the one picked.
        road.treasure.SendMessage("OnTriggerEnter");
        Assert.Equal(1, treasures[0].Unlocked);
        Assert.Equal(1, Prefs("30203_completed"));
    }

    [Fact]
    public void CoinsCountByTheMultiplierAndScoreByPlayTimeToo()
    {
        PlayerAttribute attribute = Runner.attribute;
        // The expected values fit a score gain of coins gained times playTime: 2 coins × 1.5 = 3,
        // then 2 × 1.5 = 3 more for 6.
        attribute.Multiplier = 2;
        Runner.playTime = 1.5f;
        attribute.CurCoin += 1;
        Assert.Equal(2, attribute.CurCoin);
        Assert.Equal(3, attribute.CurScore);
        attribute.Multiplier = 1;
        attribute.CurCoin += 2;
        Assert.Equal(4, attribute.CurCoin);
        Assert.Equal(6, attribute.CurScore);
    }

    [Fact]
    public void TheCameraFollowsAndSwitchesPresetAtStageEntries()
    {
        Backstretch(2);
        Road(-60, "shanlu_little_01");
        StartRun();
        Run(20);
        Transform camera = Camera.main.transform;
        Transform head = Runner.m_headTransform;
        // The camera must sit about 8 above and 20 behind the head and face it.
        Assert.InRange(camera.position.y - head.position.y, 7.9f, 8.1f);
        Assert.InRange(head.position.z - camera.position.z, 19.7f, 20.1f);
        Near((head.position - camera.position).normalized, camera.forward);

        Assert.True(RunUntil(() => Runner.curLevel == 2, 90));
        // The stage-2 preset sets far clip 800, fog end 400 and jump speed 12.
        Assert.Equal(new[] { 800f, 400, 12 }, new[] { Camera.main.farClipPlane, RenderSettings.fogEndDistance, Runner.jumpSpeed });
        float z = Z;
        Run(3);
        // Three steps after the switch move the runner about 2 units, within 5%.
        Assert.InRange(Z - z, 2 * 0.95f, 2 * 1.05f);
        Runner.m_moveSpeed = 15;
        z = Z;
        Run(3);
        Assert.True(Z > z);

        smoothfollow.self.m_ifMonsterCome = true;
        // With m_ifMonsterCome set, at least one of ten sampled offsets must leave the 8-unit
        // baseline by more than 0.01.
        float[] offsets = Enumerable.Range(0, 10).Select(i => { Run(1); return camera.position.y - head.position.y - 8; }).ToArray();
        Assert.Contains(offsets, o => Math.Abs(o) > 0.01f);
    }

    [Fact]
    public void TestKeysAndTheBetaPanel()
    {
        Assert.NotNull(Find("UI/Panel/Main/Beta/Achievements"));
        Assert.NotNull(Find("UI/Panel/Main/Beta/Leaderboard"));
        Click("UI/Panel/Main/Beta", "ClickStart");
        Assert.Equal(PlayerState.normal, Runner.m_playerState);
        Click("UI/Panel/Main/Beta", "ClickSlow");
        Assert.Equal(0.3f, Time.timeScale);
        // Restoring game time keeps the slow setting from carrying into the fast check.
        Runner.RecoverGameTime();
        Click("UI/Panel/Main/Beta", "ClickFast");
        Assert.Equal(0.3f, Runner.accelerationLastTime);

        Backstretch(2);
        // F slows time to 0.3; it is still slow after 30 steps and must recover to 1 within 90.
        Key(KeyCode.F);
        Run(30);
        Assert.Equal(0.3f, Time.timeScale);
        Assert.True(RunUntil(() => Time.timeScale == 1, 90));
        // P sets an acceleration of about one second.
        Key(KeyCode.P);
        Assert.InRange(Runner.accelerationLastTime, 0.9f, 1);
        PlayerPrefs.SetInt("80001_level", 3);
        Key(KeyCode.O);
        Assert.Equal(0, Prefs("80001_level"));
        Key(KeyCode.I);
        Assert.Equal(5000, PersistValues.self.CryStal);
    }

    [Fact]
    public void FatigueGrowsPerFiveMinutesUpToAHundredAndOnlineMinutesCount()
    {
        // Restart runs the lambda to seed preferences before the game reloads.
        Restart(() =>
        {
            PlayerPrefs.SetString("Last_Fatigue_Time", DateTime.Now.AddMinutes(-12).ToString());
            PlayerPrefs.SetFloat("Fatigue", 10);
        });
        // Twelve minutes make two five-minute periods, so 10 + 2 = 12; the leftover two minutes
        // stay counted because Last_Fatigue_Time moves only about two minutes back.
        Assert.Equal(12, PlayerPrefs.GetFloat("Fatigue"));
        Assert.InRange((DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("Last_Fatigue_Time"))).TotalMinutes, 1.9, 3);
        Restart(() =>
        {
            PlayerPrefs.SetString("Last_Fatigue_Time", DateTime.Now.AddHours(-1).ToString());
            PlayerPrefs.SetFloat("Fatigue", 95);
        });
        // One hour makes 12 periods, and 95 + 12 is capped at 100.
        Assert.Equal(100, PlayerPrefs.GetFloat("Fatigue"));

        Assert.Equal(DateTime.Now.DayOfYear, Prefs("daily_date"));
        // 1799 steps fall short of a minute and 1801 pass it, which matches the 30 steps per
        // second asserted in the fps test.
        Run(1799);
        Assert.Equal(0, Prefs("daily_online_minutes"));
        Run(2);
        Assert.Equal(1, Prefs("daily_online_minutes"));
    }

    [Fact]
    public void TheFpsCounterCountsFramesPerSecond()
    {
        Run(20);
        Assert.Equal("30 fps", FPSCounter.fps);
    }

    [Fact]
    public void RewardsAndWalletsAddToTheirAmounts()
    {
        // The currency, gift, time-reward and mission paths each pay the list once, so 4 × 100 =
        // 400 and 4 × 1 = 4.
        List<RewardItem> rewards = new List<RewardItem> { new RewardItem { id = "00000", amount = 100 }, new RewardItem { id = "20006", amount = 1 } };
        new CurrencyItem { contents = rewards }.Buy();
        new GiftItem { contents = rewards }.GiftOpen();
        new TimeReward { rewards = rewards }.TimeAchieved();
        new MissionItem { id = "m", progress = 2, rewards = rewards }.CurProgress = 2;
        Assert.Equal(new[] { 400, 4 }, new[] { Prefs("00000_amount"), Prefs("20006_amount") });

        PetEggItem egg = new PetEggItem { typeId = "00000", price = 150, petId = "p1" };
        Assert.True(egg.CanUnlock);
        egg.Unlocked = 1;
        // The 400 granted under id 00000 minus the price of 150 leaves 250, so that id feeds
        // CryStal.
        Assert.Equal(250, PersistValues.self.CryStal);
        // A fresh PetItem with the same id sees the unlock, so state is stored by id.
        Assert.Equal(1, new PetItem { id = "p1" }.Unlocked);

        new Money { id = "gold" }.Amount = 5;
        Assert.Equal(5, new MoneyItem { id = "gold" }.Amount);
        // Three item types with id gold share the gold_amount key: 5 + 2 = 7.
        new ClothesItem { id = "gold" }.Amount += 2;
        Assert.Equal(7, Prefs("gold_amount"));
    }

    [Fact]
    public void AMissionPaysOnlyAtItsExactProgress()
    {
        MissionItem mission = new MissionItem { id = "m", progress = 3, rewards = new List<RewardItem> { new RewardItem { id = "00000", amount = 10 } } };
        // Progress values of 2 and 4 pay nothing; each exact 3 pays 10, so two sets of 3 give 20
        // while Completed stays 0.
        mission.CurProgress = 2;
        mission.CurProgress = 4;
        Assert.Equal(0, PersistValues.self.CryStal);
        mission.CurProgress = 3;
        mission.CurProgress = 3;
        Assert.Equal(20, PersistValues.self.CryStal);
        Assert.Equal(0, mission.Completed);
    }

    [Fact]
    public void InventoryEquipsAtStartAndSwapsBetweenSlots()
    {
        InvEquipment equipment = Get<InvEquipment>("Inventory/Hero");
        Assert.Null(Get<EquipItems>("Inventory/Hero"));
        Assert.Equal("Knife", Text("Inventory/WeaponSlot/Label"));
        Assert.Equal("Shield", equipment.GetItem(InvBaseItem.Slot.Shield).baseItem.name);

        // Clicking the weapon slot lifts the knife, which empties the label; dropping it into bag
        // slot 0 clears the held item.
        Click("Inventory/WeaponSlot", "OnClick");
        Assert.Equal("", Text("Inventory/WeaponSlot/Label"));
        Click("Inventory/Bag/Slot0", "OnClick");
        Assert.Equal("Knife", Text("Inventory/Bag/Slot0/Label"));
        Assert.Null(UIItemSlot.held);

        InvGameItem[] before = { equipment.GetItem(InvBaseItem.Slot.Weapon), equipment.GetItem(InvBaseItem.Slot.Shield) };
        Click("Inventory/Hero", "OnClick");
        Run(1);
        InvGameItem[] after = { equipment.GetItem(InvBaseItem.Slot.Weapon), equipment.GetItem(InvBaseItem.Slot.Shield) };
        // After one frame, exactly one of the weapon or shield must have changed, and the weapon
        // label must follow it.
        Assert.Single(Enumerable.Range(0, 2), i => before[i] != after[i]);
        Assert.Equal(after[0] == null ? "" : after[0].baseItem.name, Text("Inventory/WeaponSlot/Label"));
    }

    [Fact]
    public void DecorSpinsScrollsAndSwitchesOn()
    {
        ObjectUtil river = Spawn("forest_river", 0).GetComponent<ObjectUtil>();
        river.ShowSkill(false);
        river.skills[0].SetActiveRecursively(true);
        Transform[] spinning = { river.coins.transform.GetChild(0).GetChild(0), river.skills[0].transform, river.treasure.transform, Find("StartRoad/Sign").transform };
        // Rotating Vector3.one captures any change of orientation, so each spinner must turn by
        // more than 0.05.
        Vector3[] facing = spinning.Select(t => t.rotation * Vector3.one).ToArray();
        ModelControl model = Model;
        Transform sign = spinning[3];
        GameObject post = new GameObject("Post");
        post.transform.position = new Vector3(5, 0, 30);
        // Under a post at (5, 0, 30), the sign must keep its world position through ten steps.
        sign.parent = post.transform;
        Vector3 signAt = sign.position;
        Run(10);
        Near(signAt, sign.position);
        Assert.All(Enumerable.Range(0, spinning.Length), i => Assert.True((spinning[i].rotation * Vector3.one - facing[i]).magnitude > 0.05f, spinning[i].name));
        Assert.True(model.book.activeSelf);
        Assert.True(Find("Sphere003").renderer.material.GetTextureOffset("_MainTex").y > 0);
        Assert.True(Find("Sphere004").renderer.material.GetTextureOffset("_MainTex").x > 0);

        StartRun();
        Runner.invincibleLastTime = 5;
        Run(5);
        // Five seconds of invincibility hide the book.
        Assert.False(model.book.activeSelf);
        Transform orb = Find("Player/Invincible/Orb").transform;
        Vector3 side = orb.position - Runner.transform.position;
        Run(5);
        Vector3 now = orb.position - Runner.transform.position;
        Assert.True((side - now).magnitude > 0.5f);
        // The orb must move around the runner while its distance stays within 0.01.
        Assert.InRange(now.magnitude, side.magnitude - 0.01f, side.magnitude + 0.01f);
        Assert.Null(Find("Rain"));
        // Rain appears only once the runner passes z 22.
        RunUntil(() => Z > 22);
        Assert.NotNull(Find("Rain"));
    }
}
