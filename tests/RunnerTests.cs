/*
 * Exercises the running game: starting a run, keyboard, tilt and swipe controls, pickups, skill
 * timers, traps and the monster. Most tests start a run, let frames pass with Run or RunUntil, and
 * assert on Runner's state fields and position. Track pieces are placed with Spawn, or with Piece,
 * which also sets which of a piece's coins, skill and treasure show. That way each test decides
 * what the runner meets. EachTrapHasItsOwnDodge skips movement entirely: it sets the runner's
 * flags by hand and sends the trap trigger directly.
 */
using UnityEngine;
using Xunit;

public class RunnerTests : GameTest
{
    /// <summary>
    /// Spawns a piece with its coins on and its skill and treasure off, then optionally lights one
    /// skill by index. As the tests use them, index 0 is the magnet, 1 invincibility, 2
    /// acceleration and 3 the energy pickup. The z value sets where the piece is spawned.
    /// </summary>
    static ObjectUtil Piece(string tag, int skill = -1, float z = 0)
    {
        ObjectUtil objects = Spawn(tag, z).GetComponent<ObjectUtil>();
        objects.ShowCoins(true);
        objects.ShowSkill(false);
        objects.ShowTreasure(false);
        if (skill >= 0)
        {
            objects.skills[skill].SetActiveRecursively(true);
        }
        return objects;
    }

    [Fact]
    public void StartingARunSpendsEachChosenBoost()
    {
        // Two of each boost are owned. With Revive and DoubleCrystal picked, two of the ids drop
        // to one each, while 20007, which was not picked, stays at 2. Starting also turns on the
        // camera's iflook flag and replaces the picker with the play HUD.
        foreach (string id in new[] { "20006", "20007", "20008" })
        {
            ConsumerItem.AddAmountById(id, 2);
        }
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Click("UI/Choose", "OnSelectRevive", true);
        Click("UI/Choose", "OnSelectDoubleCrystal", true);
        Click("UI", "ClickPlay");
        Assert.Equal(PlayerState.normal, Runner.m_playerState);
        Assert.True(smoothfollow.self.iflook);
        Assert.NotNull(Find("UI/Play"));
        Assert.Null(Find("UI/Choose"));
        Assert.Equal(new[] { 1, 2, 1 }, new[] { Prefs("20006_amount"), Prefs("20007_amount"), Prefs("20008_amount") });
    }

    [Fact]
    public void KeysJumpSlideShiftAndTurn()
    {
        StartRun();
        Backstretch(2);
        Run(5);
        // W starts a jump that lifts the runner above 0.5 within two frames and lands it back at
        // height 0 within 40.
        Key(KeyCode.W);
        Run(2);
        Assert.True(Runner.doingJump);
        Assert.True(Runner.transform.position.y > 0.5f);
        Assert.True(RunUntil(() => !Runner.doingJump, 40));
        Assert.InRange(Runner.transform.position.y, -0.01f, 0.01f);

        // S starts a slide timer just under 1 and the slide animation. Thirty frames later the
        // timer has run out.
        Key(KeyCode.S);
        Assert.InRange(Runner.downLastTime, 0.9f, 1);
        Assert.True(Model.ani.IsPlaying("slide"));
        Run(30);
        Assert.True(Runner.downLastTime <= 0);

        // Ten frames of RightArrow put the runner at x = 5. A tilt of -0.2 on x for ten frames
        // then moves it back to x = 4.
        Key(KeyCode.RightArrow, 10);
        Assert.InRange(Runner.transform.position.x, 4.9f, 5.1f);
        Engine.Tilt(new Vector3(-0.2f, 0, 0));
        Run(10);
        Engine.Tilt(Vector3.zero);
        Assert.InRange(Runner.transform.position.x, 3.9f, 4.1f);

        // D at the first junction turns the runner to +x. The model's forward vector is allowed
        // 0.05 of lag.
        TurnAt(MapManager.self.streets[0], KeyCode.D);
        Near(Vector3.right, Runner.GetForwardDirection());
        Near(Vector3.right, Runner.transform.forward, 0.05f);
    }

    [Fact]
    public void SlideInAJumpFallsFastAndTurnsNeedATurnBox()
    {
        StartRun();
        Backstretch(2);
        Run(3);
        // A away from a junction only changes lane, so the heading stays forward. The first loop
        // counts the frames of an untouched jump, capped at 60.
        Key(KeyCode.A);
        Run(10);
        Near(Vector3.forward, Runner.GetForwardDirection());
        Key(KeyCode.W);
        RunUntil(() => Runner.doingJump, 5);
        int plain = 0;
        while (Runner.doingJump && plain < 60)
        {
            Run(1);
            plain++;
        }
        // The second jump is cut short by S two frames in. The counter starts at 4 so the frames
        // before S count too. This jump must finish more than five frames sooner than the plain
        // one, and the slide timer must be used up on landing.
        Key(KeyCode.W);
        RunUntil(() => Runner.doingJump, 5);
        Run(2);
        Key(KeyCode.S);
        int fast = 4;
        while (Runner.doingJump && fast < 60)
        {
            Run(1);
            fast++;
        }
        Assert.True(fast < plain - 5, fast + " frames against " + plain);
        Assert.True(Runner.downLastTime <= 0);
        Run(5);
        Assert.InRange(Runner.transform.position.y, -0.01f, 0.01f);

        // After a left turn at the junction, D away from a turn box only shifts lane, leaving the
        // heading at -x.
        TurnAt(MapManager.self.streets[0], KeyCode.A);
        Key(KeyCode.D);
        Run(10);
        Near(-Vector3.right, Runner.GetForwardDirection());
    }

    [Fact]
    public void SwipesActLikeTheKeys()
    {
        StartRun();
        Run(3);
        // Up and down swipes start a jump and a slide, just as W and S do. A raw touch that moves
        // 13 pixels along y over three samples also starts a jump.
        Program.Swipe("up");
        Run(2);
        Assert.True(Runner.doingJump);
        Assert.True(RunUntil(() => !Runner.doingJump, 40));
        Program.Swipe("down");
        Assert.True(Runner.downLastTime > 0.8f);

        Engine.Touch(new Vector2(100, 100), new Vector2(100, 104), new Vector2(100, 113));
        Run(5);
        Assert.True(Runner.doingJump);

        // The left swipe is sent once the runner is more than 4 units into the first street, and
        // it turns the runner to -x.
        StreetUtil street = MapManager.self.streets[0];
        RunUntil(() => street.transform.InverseTransformPoint(Runner.transform.position).z > 4);
        Program.Swipe("left");
        Run(10);
        Near(-Vector3.right, Runner.GetForwardDirection());
    }

    [Fact]
    public void PickupsGiveCoinsAndSkills()
    {
        // A magnet piece lies ahead and DoubleCrystal is chosen. By z 20 the coin count must be 4,
        // and the score at least the distance plus 4.
        Piece("scene_connect", 0);
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Click("UI/Choose", "OnSelectDoubleCrystal", true);
        Click("UI", "ClickPlay");
        RunUntil(() => Z > 20);
        Assert.Equal(4, Runner.attribute.CurCoin);
        Assert.True(Runner.attribute.CurScore >= Runner.attribute.CurDistance + 4);
        // The magnet pickup starts a timer near 9 and shows the magnet effect but not the
        // invincible one.
        Assert.True(RunUntil(() => Runner.magnetLastTime > 0, 30));
        Run(1);
        Assert.True(Runner.magnetObj.activeSelf);
        Assert.False(Runner.invincibleObj.activeSelf);
        Assert.InRange(Runner.magnetLastTime, 8.8f, 9);

        // Each further piece is placed relative to the runner, so its skill is reached within a
        // few frames. Invincibility then carries the runner past a log 10 units ahead.
        Piece("scene_connect", 1).transform.position = Runner.transform.position - new Vector3(0, 0, 39);
        Run(2);
        Assert.True(Runner.invincibleObj.activeSelf);
        Spawn("log", Z + 10);
        Run(10);
        Assert.Equal(PlayerState.normal, Runner.m_playerState);

        // The energy pickup adds 20, taking energy from 50 to 70.
        Runner.attribute.Energy = 50;
        Piece("scene_connect", 3).transform.position = Runner.transform.position - new Vector3(0, 0, 39);
        Run(3);
        Assert.Equal(70, Runner.attribute.Energy);
    }

    [Fact]
    public void AMagnetDrawsCoinsFromAnotherLane()
    {
        Piece("scene_connect");
        StartRun();
        // Moved to x = 10, away from the coins, the runner picks none up by z 15. With the magnet
        // on, three are gathered by z 56.
        Runner.transform.position = new Vector3(10, 0, 0);
        RunUntil(() => Z > 15);
        Assert.Equal(0, Runner.attribute.CurCoin);
        Runner.activeMagnetMode();
        RunUntil(() => Z > 56);
        Assert.Equal(3, Runner.attribute.CurCoin);
    }

    [Theory]
    [InlineData("80000", 2, 12)]
    [InlineData("80001", 5, 15)]
    [InlineData("80002", 1, 11)]
    public void SkillTimesFollowTheUpgradeLevel(string id, int level, float seconds)
    {
        // The expected time is 10 plus the upgrade level: level 2 gives 12, level 5 gives 15,
        // level 1 gives 11. The id chooses both the skill index on the piece and the timer that is
        // read. The timer may have run down by up to 0.3 by the check.
        PlayerPrefs.SetInt(id + "_level", level);
        Piece("scene_connect", id == "80000" ? 0 : id == "80001" ? 1 : 2);
        StartRun();
        RunUntil(() => Z > 42);
        float left = id == "80000" ? Runner.magnetLastTime : id == "80001" ? Runner.invincibleLastTime : Runner.accelerationLastTime;
        Assert.InRange(left, seconds - 0.3f, seconds);
    }

    [Fact]
    public void BoostRunsFastTurnsAndJumpsByItself()
    {
        // The boost piece is placed at z -60 and the runner just ahead of it. Before the boost,
        // the mountain ground is hidden and is a trigger; once boosting, it is shown and solid.
        GameObject mountain = Piece("mountain_b", 2, -60).gameObject;
        GameObject ground = mountain.transform.FindChild("mountain ground").gameObject;
        StartRun();
        Runner.transform.position = new Vector3(0, 0, -58);
        RunUntil(() => Z > -24);
        Assert.False(ground.activeSelf);
        Assert.True(ground.GetComponent<BoxCollider>().isTrigger);
        Assert.True(RunUntil(() => Runner.accelerationLastTime > 0, 5));
        float z = Z;
        Run(3);
        // Over three frames the runner must cover 3 * 80 / 30 = 8 units, within 0.01.
        Assert.InRange(Z - z, 3 * 80 / 30f - 0.01f, 3 * 80 / 30f + 0.01f);
        Assert.True(ground.activeSelf);
        Assert.False(ground.GetComponent<BoxCollider>().isTrigger);

        // While boosting, the runner reaches the junction's trigger and turns to +x by itself,
        // then jumps by itself, with no input sent.
        StreetUtil street = MapManager.self.streets[0];
        Assert.True(RunUntil(street.IsTriggered, 40));
        Near(Vector3.right, Runner.GetForwardDirection());
        Assert.True(RunUntil(() => Runner.doingJump, 60));
    }

    [Fact]
    public void ARunnerJumpsOneLogAndDiesAtTheNext()
    {
        // Logs are placed at 15 and 45, and the runner has no armor. A jump at z 5 clears the
        // first log. With no second jump, the runner dies between z 42 and 45, at the second log.
        Spawn("log", 15);
        Spawn("log", 45);
        Runner.attribute.Armor = 0;
        StartRun();
        RunUntil(() => Z > 5);
        Key(KeyCode.W);
        RunUntil(() => Z > 20);
        Assert.Equal(PlayerState.normal, Runner.m_playerState);
        Assert.True(RunUntil(() => Runner.m_playerState == PlayerState.dead, 40));
        Assert.InRange(Z, 42, 45);
    }

    /// <summary>
    /// The dodge and a way that is no dodge for this trap: the first passes, the second kills. A
    /// tag ending in "!" is a raised trap.
    /// </summary>
    [Theory]
    [InlineData("log", "", "jump", "slide")]
    [InlineData("log!", "", "slide", "jump")]
    [InlineData("bar", "", "jump", "slide")]
    [InlineData("bar!", "", "slide", "jump")]
    [InlineData("saw", "blade", "invincible", "boost")]
    [InlineData("fence", "", "boost", "slide")]
    [InlineData("net", "", "slide", "jump")]
    [InlineData("poison", "", "boost", "jump")]
    [InlineData("hurdle", "", "jump", "slide")]
    [InlineData("low", "", "jump", "invincible")]
    [InlineData("high", "", "slide", "invincible")]
    [InlineData("beam", "", "slide", "jump")]
    [InlineData("barrier", "", "boost", "jump")]
    [InlineData("spine", "spikes", "jump", "slide")]
    [InlineData("roundstone", "stone", "slide", "jump")]
    [InlineData("door", "door", "invincible", "jump")]
    [InlineData("spinedoor", "door", "invincible", "slide")]
    [InlineData("hurt", "", "invincible", "jump")]
    [InlineData("stub", "stub", "boost", "slide")]
    [InlineData("board", "plank", "slide", "jump")]
    [InlineData("stone", "rock", "invincible", "slide")]
    [InlineData("monster", "monster", "invincible", "jump")]
    public void EachTrapHasItsOwnDodge(string tag, string part, string dodge, string miss)
    {
        // A trailing "!" is stripped to get the spawn tag and is then sent as SetHigh. The hit
        // goes to the named child when a part is given, and to the trap root otherwise.
        GameObject trap = Spawn(tag.TrimEnd('!'), 300);
        if (tag.EndsWith("!"))
        {
            trap.SendMessage("SetHigh", true);
        }
        GameObject hit = part == "" ? trap : trap.transform.FindChild(part).gameObject;
        foreach (string way in new[] { dodge, miss })
        {
            // Each way starts from a freshly reset runner with no armor. Exactly one of jump,
            // slide, boost or invincible is made active by setting its flag or timer. The trigger
            // is sent directly instead of running into the trap. Only the miss way may end in
            // death.
            Runner.Init();
            smoothfollow.self.StartRun();
            Runner.attribute.Armor = 0;
            Runner.doingJump = way == "jump";
            Runner.downLastTime = way == "slide" ? 1 : -1;
            Runner.accelerationLastTime = way == "boost" ? 1 : -1;
            Runner.invincibleLastTime = way == "invincible" ? 1 : -1;
            hit.SendMessage("OnTriggerEnter", Runner.GetComponent<Collider>());
            Run(12);
            Assert.Equal(way == miss, Runner.m_playerState == PlayerState.dead);
        }
    }

    [Fact]
    public void ArmorTurnsSomeHitsIntoAHurt()
    {
        // The runner starts with one armor, shown by the second cloth texture. A hurt trap uses it
        // up, swaps in the first texture and leaves the runner alive. A second hurt kills.
        StartRun();
        Material cloth = Model.clothTrans.renderer.sharedMaterial;
        Assert.Same(Model.clothes[1], cloth.GetTexture("_MainTex"));
        Spawn("hurt", 300).SendMessage("OnTriggerEnter");
        Assert.Equal(PlayerState.normal, Runner.m_playerState);
        Assert.Equal(0, Runner.attribute.Armor);
        Assert.Same(Model.clothes[0], cloth.GetTexture("_MainTex"));
        Spawn("hurt", 300).SendMessage("OnTriggerEnter");
        Assert.Equal(PlayerState.dead, Runner.m_playerState);

        // Armor is back to 1 after Init, yet the saw blade still kills at once.
        Runner.Init();
        smoothfollow.self.StartRun();
        Assert.Equal(1, Runner.attribute.Armor);
        Spawn("saw", 300).transform.FindChild("blade").SendMessage("OnTriggerEnter");
        Assert.Equal(PlayerState.dead, Runner.m_playerState);
    }

    [Fact]
    public void MovingTrapsMove()
    {
        // Each moving part's position and rotation are recorded before the run. The 1000-second
        // invincibility keeps the runner alive past all of them.
        Transform saw = Spawn("saw", 300).transform.FindChild("blade");
        Transform spikes = Spawn("spine", 300).transform.FindChild("spikes");
        Transform door = Spawn("door", 300).transform.FindChild("door");
        Transform spineDoor = Spawn("spinedoor", 300).transform.FindChild("door");
        Transform stub = Spawn("stub", 20).transform.FindChild("stub");
        Transform plank = Spawn("board", 30).transform.FindChild("plank");
        Transform rock = Spawn("stone", 40).transform.FindChild("rock");
        Transform monster = Spawn("monster", 60).transform.FindChild("monster");
        Transform[] moving = { saw, spikes, door, spineDoor, stub, plank, rock, monster };
        Vector3[] places = System.Array.ConvertAll(moving, t => t.position);
        Quaternion[] turns = System.Array.ConvertAll(moving, t => t.rotation);
        Transform sensor = stub.parent.FindChild("sensor");
        float farthest = 0;
        Runner.invincibleLastTime = 1000;
        StartRun();
        // A magnitude is never below 0, so only z > 44 ends the wait. The assignment records the
        // largest sensor offset along the way, which must come out near 0.3.
        RunUntil(() => (farthest = System.Math.Max(farthest, sensor.localPosition.magnitude)) < 0 || Z > 44);
        Assert.InRange(farthest, 0.29f, 0.31f);
        Assert.True(smoothfollow.self.m_ifMonsterCome);
        Run(10);
        for (int i = 0; i < moving.Length; i++)
        {
            // Rotations are compared by where each one sends (1,1,1), so a turn about any axis
            // shows up as a change in that vector.
            Vector3 turned = moving[i].rotation * Vector3.one - turns[i] * Vector3.one;
            Assert.True((moving[i].position - places[i]).magnitude > 0.1f || turned.magnitude > 0.05f, moving[i].name + " " + i);
        }
        // Rough bounds on the paths: the rock ends below y 14 and stays at z 40, the door stays
        // within 35 of its parent, and the plank stays right of x -9.9.
        Assert.True(rock.position.y < 14);
        Assert.InRange(rock.position.z, 39.99f, 40.01f);
        Assert.InRange((door.position - door.parent.position).magnitude, 0.1f, 35.01f);
        Assert.True(plank.position.x > -9.9f);

        // The Trap03Util on forest_d carries its trap along a spline. The trap must sit at the
        // spline point for PingPong(time * 0.2, 1) and move more than one unit over ten frames.
        GameObject spline = Spawn("forest_d", 400);
        spline.GetComponent<RoadUtil>().ShowTrap();
        Trap03Util place = spline.GetComponentInChildren<Trap03Util>();
        Run(1);
        Transform carried = Private<GameObject>(place, "trap").transform;
        Near(place.controller.getPoint(Mathf.PingPong(Time.time * 0.2f, 1)), carried.position);
        Vector3 on = carried.position;
        Run(10);
        Assert.True((carried.position - on).magnitude > 1);
        // Two paused frames must not turn the plank's position into NaN.
        Click("UI", "ShowPause");
        Run(2);
        Assert.False(float.IsNaN(plank.position.x));
    }

    [Fact]
    public void TheMonsterChasesAndAttacks()
    {
        // The monster starts 40 ahead and must move once the runner passes z 20. It plays its
        // attack within 30 frames and kills the unarmored runner within 12 more. After the kill it
        // is hidden and the camera's monster flag is cleared.
        Transform monster = Spawn("monster", 40).transform.FindChild("monster");
        Runner.attribute.Armor = 0;
        StartRun();
        RunUntil(() => Z > 20);
        Vector3 before = monster.position;
        Run(2);
        Assert.True((monster.position - before).magnitude > 0.05f);
        Assert.True(RunUntil(() => monster.GetComponent<Animation>().IsPlaying("chr_monster_attack"), 30));
        Assert.True(RunUntil(() => Runner.m_playerState == PlayerState.dead, 12));
        Run(1);
        Assert.False(monster.gameObject.activeSelf);
        Assert.False(smoothfollow.self.m_ifMonsterCome);
    }
}
