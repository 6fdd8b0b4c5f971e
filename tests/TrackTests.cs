/*
 * Checks how the track is laid out, recycled and scored. Each street in MapManager keeps its two
 * sides of road pieces in private lists named roads1 and roads2, which Pieces reads through
 * Private. RoadManager's generateNextRoad and getRoad are called directly to inspect the tags and
 * coin, skill and treasure flags they produce, and ObjectPool's free stacks are checked after
 * reuse. The spline test builds a SplineController from empty objects and checks its curve at the
 * nodes for each end mode.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : GameTest
{
    /// <summary>
    /// A side of 1 or 2 selects the roads1 or roads2 list.
    /// </summary>
    static List<GameObject> Pieces(StreetUtil street, int side)
    {
        return Private<List<GameObject>>(street, "roads" + side);
    }

    [Fact]
    public void TitleScreenWandersAndLaysTheFirstStreet()
    {
        // With no input, the title camera moves more than one unit in 30 frames, keeps pointing at
        // the runner's head, and plays the wander sound.
        Vector3 start = Camera.main.transform.position;
        Run(30);
        Transform camera = Camera.main.transform;
        Assert.True((camera.position - start).magnitude > 1);
        Near((Runner.m_headTransform.position - camera.position).normalized, camera.forward);
        Assert.True(Find("Main Camera/Wander").GetComponent<AudioSource>().isPlaying);

        // The first street starts where the start road places its next piece. Side 1 holds two
        // pieces, forest_turn first, and each side's first piece sits at that side's anchor.
        StreetUtil first = MapManager.self.streets[0];
        Near(Runner.startRoad.GetComponent<RoadUtil>().getNextPosition(), first.transform.position);
        Assert.Equal(2, Pieces(first, 1).Count);
        Assert.Equal("forest_turn", Pieces(first, 1)[0].tag);
        Near(first.side1.position, Pieces(first, 1)[0].transform.position);
        Near(first.side2.position, Pieces(first, 2)[0].transform.position);
    }

    [Fact]
    public void RunningAddsTheDistanceRunToDistanceAndScore()
    {
        StartRun();
        RunUntil(() => Time.frameCount % 5 == 0);
        Run(30);
        float run = Runner.transform.position.z;
        // The distance trails the runner's z by at most 2, and with no pickups the score equals
        // it. Both HUD labels show the whole-number part, and one more frame must change the
        // distance label.
        Assert.InRange(Runner.attribute.CurDistance, run - 2, run + 0.01f);
        Assert.Equal(Runner.attribute.CurDistance, Runner.attribute.CurScore);
        Assert.True(Runner.playTime > 1);
        Assert.Equal("Distance : " + (int)Runner.attribute.CurDistance, Text("UI/Play/Distance"));
        Assert.Equal("" + (int)Runner.attribute.CurScore, Text("UI/Play/Score"));
        Run(1);
        Assert.NotEqual("Distance : " + (int)Runner.attribute.CurDistance, Text("UI/Play/Distance"));

        // With invincibility, two left turns send the runner toward -z past -20. After a restart
        // from pause, the distance again trails z by at most 2.
        Runner.invincibleLastTime = 1000;
        TurnAt(MapManager.self.streets[0], KeyCode.A);
        TurnAt(MapManager.self.streets[1], KeyCode.A);
        Assert.True(RunUntil(() => Z < -20, 60));
        Click("UI", "ShowPause");
        Click("UI/Pause", "IRestart");
        Run(3);
        Assert.InRange(Runner.attribute.CurDistance, Z - 2, Z);
    }

    [Fact]
    public void TheTrackFollowsTheSideTaken()
    {
        StreetUtil[] streets = MapManager.self.streets;
        StartRun();
        Runner.invincibleLastTime = 1000;
        // After the first left turn, the start road is hidden and the next street begins at this
        // street's end. The side lists are copied so they can still be checked after the street is
        // cleared.
        TurnAt(streets[0], KeyCode.A);
        Assert.False(Runner.startRoad.gameObject.activeSelf);
        Near(streets[0].GetEndLocation(), streets[1].myRoadUtil.m_start.position);
        List<GameObject> taken = Pieces(streets[0], 1).ToList();
        List<GameObject> other = Pieces(streets[0], 2).ToList();
        Run(10);
        Assert.NotEmpty(Pieces(streets[1], 1));

        // Once street 2 is laid, street 0's lists are empty. Every piece street 0 held is inactive
        // unless the pool handed it to street 2. Street 1's side 2, the side taken with D, stays
        // fully active.
        TurnAt(streets[1], KeyCode.D);
        Run(20);
        Assert.Empty(Pieces(streets[0], 1).Concat(Pieces(streets[0], 2)));
        List<GameObject> reused = Pieces(streets[2], 1).Concat(Pieces(streets[2], 2)).ToList();
        Assert.All(taken.Concat(other).Except(reused), piece => Assert.False(piece.activeSelf));
        Near(streets[1].GetEndLocation(), streets[2].myRoadUtil.m_start.position);
        Assert.True(Pieces(streets[1], 2).All(piece => piece.activeSelf));

        // Back at the menu, the start road returns, street 1's side 2 is cleared, and no free
        // stack in the pool holds the same object twice.
        TurnAt(streets[2], KeyCode.A);
        Click("UI", "ShowPause");
        Click("UI/Pause", "IShowMenu");
        Assert.True(Runner.startRoad.gameObject.activeSelf);
        Assert.Empty(Pieces(streets[1], 2));
        Assert.All(Private<Dictionary<string, Stack<GameObject>>>(ObjectPool.self, "pool").Values, free => Assert.Equal(free.Distinct().Count(), free.Count));
    }

    [Fact]
    public void NoTurnAtAJunctionDiesAtTheWall()
    {
        // Invincibility does not save a runner who never turns. Death comes within 150 frames, 27
        // to 29 units along the first street's local z.
        StartRun();
        Runner.invincibleLastTime = 1000;
        Assert.True(RunUntil(() => Runner.m_playerState == PlayerState.dead, 150));
        Vector3 local = MapManager.self.streets[0].transform.InverseTransformPoint(Runner.transform.position);
        Assert.InRange(local.z, 27, 29.01f);
    }

    [Fact]
    public void StagesChangeThroughConnectorPieces()
    {
        RoadManager roads = RoadManager.self;
        roads.reset();
        List<NewRoadInfo> street = new List<NewRoadInfo>();
        // After reset, the first street is forest_turn then forest_b. forest_c is mapped to
        // forest_b, so either variant matches.
        roads.generateNextRoad(street);
        Assert.Equal(new[] { "forest_turn", "forest_b" }, street.Select(i => i.Tag.Replace("forest_c", "forest_b")));

        // Setting m_step to 150 forces a stage change. The next street opens with link_1to2 and a
        // connector and continues in mountain pieces, and both m_curLevel and levelChangeCount
        // become 2. The street after that begins with mountain_turn.
        roads.m_step = 150;
        street.Clear();
        roads.generateNextRoad(street);
        Assert.Equal(2, roads.m_curLevel);
        Assert.Equal(2, roads.levelChangeCount);
        Assert.Equal(new[] { "link_1to2", "scene_connect", "shanlu_little_01", "mountain_a", "mountain_b", "mountain_b" }, street.Select(i => i.Tag));

        street.Clear();
        roads.generateNextRoad(street);
        Assert.Equal("mountain_turn", street[0].Tag);

        // The step is raised by 200 and m_curStep is zeroed before each street, and the loop stops
        // once m_curLevel leaves 2, after at most 20 streets. The last street must open with
        // link_2to3, a connector and forest_river, and m_curLevel must read 1.
        float step = roads.m_step;
        roads.m_step = step + 200;
        for (int i = 0; i < 20 && roads.m_curLevel == 2; i++)
        {
            street.Clear();
            roads.m_curStep = 0;
            roads.generateNextRoad(street);
        }
        Assert.Equal(1, roads.m_curLevel);
        Assert.Equal(new[] { "link_2to3", "scene_connect", "forest_river" }, street.Take(3).Select(i => i.Tag));
    }

    [Fact]
    public void PiecesCarryCoinsSkillsAndTreasureByTheirCount()
    {
        RoadManager roads = RoadManager.self;
        roads.reset();
        List<NewRoadInfo> pieces = new List<NewRoadInfo>();
        // Streets are generated until at least 60 pieces exist. Connector, river and shanlu pieces
        // are left out of the count. Among the rest, coins show in pairs every eight pieces (6 and
        // 7, 14 and 15, 22 and 23), and among the first 50 only piece 25 carries a skill.
        while (pieces.Count < 60)
        {
            roads.generateNextRoad(pieces);
        }
        List<NewRoadInfo> counted = pieces.Where(i => !new[] { "scene_connect", "forest_river", "shanlu_little_01" }.Contains(i.Tag)).ToList();
        Assert.Equal(new[] { 6, 7, 14, 15, 22, 23 }, Enumerable.Range(0, 24).Where(i => counted[i].ShowCoin));
        Assert.Equal(new[] { 25 }, Enumerable.Range(0, 50).Where(i => counted[i].ShowSkill));

        // Forty streets with m_step at 500, 1000 and so on up to 20000 must show exactly one
        // treasure between them.
        roads.reset();
        int shown = 0;
        for (int i = 0; i < 40; i++)
        {
            roads.m_step = 500 * (i + 1);
            List<NewRoadInfo> street = new List<NewRoadInfo>();
            roads.getRoad(street);
            shown += street.Count(info => info.ShowTreasure);
        }
        Assert.Equal(1, shown);
    }

    [Fact]
    public void TrapPlacesTakeTrapsOfTheStageAndGiveThemBackWithThePiece()
    {
        // The trap place on forest_turn takes a trap whose tag is in the stage-1 list and shows
        // it. Pooling the piece hides the trap and frees both. The next two requests return that
        // same piece and trap, and a further forest_turn request returns a different piece.
        GameObject piece = Spawn("forest_turn", 200);
        piece.GetComponent<RoadUtil>().ShowTrap();
        Run(1);
        GameObject trap = Private<GameObject>(piece.GetComponentInChildren<Trap01Util>(), "trap");
        Assert.Contains(trap.tag, RoadManager.self.level1traps);
        Assert.True(trap.activeInHierarchy);

        ObjectPool.self.addObject(piece);
        Assert.False(trap.activeSelf);
        Assert.Same(piece, ObjectPool.self.getObject("forest_turn"));
        Assert.Same(trap, ObjectPool.self.getObject(trap.tag));
        Assert.NotSame(piece, ObjectPool.self.getObject("forest_turn"));

        // The trap list is set to barrier only around ShowTrap and restored before the frame runs,
        // yet a barrier still appears. The choice is therefore expected when ShowTrap runs. After
        // the piece is pooled, no active barrier clone is found.
        string[] stageTraps = RoadManager.self.level1traps;
        RoadManager.self.level1traps = new[] { "barrier" };
        GameObject shifting = Spawn("mountain_a", 300);
        shifting.GetComponent<RoadUtil>().ShowTrap();
        RoadManager.self.level1traps = stageTraps;
        Run(1);
        Assert.NotNull(Find("barrier(Clone)"));
        ObjectPool.self.addObject(shifting);
        Assert.Null(Find("barrier(Clone)"));
    }

    [Fact]
    public void APieceShowsWhatItIsToldAndItsCoinsComeBack()
    {
        // ShowSkill(true) lights exactly one skill and ShowSkill(false) lights none.
        // ShowTreasure(false) and ShowCoins(false) hide their groups.
        ObjectUtil piece = Spawn("forest_a", 200).GetComponent<ObjectUtil>();
        piece.ShowSkill(true);
        Assert.Single(piece.skills, skill => skill.activeSelf);
        piece.ShowSkill(false);
        Assert.DoesNotContain(piece.skills, skill => skill.activeSelf);
        piece.ShowTreasure(false);
        Assert.False(piece.treasure.activeSelf);
        piece.ShowCoins(false);
        Assert.False(piece.coins.activeSelf);

        // A coin that was moved up 7 units and deactivated must be active again, at its original
        // local position, after the next ShowCoins(true).
        Transform coin = piece.coins.transform.GetChild(2);
        Vector3 place = coin.localPosition;
        piece.ShowCoins(true);
        coin.position += Vector3.up * 7;
        coin.gameObject.SetActiveRecursively(false);
        piece.ShowCoins(true);
        Assert.True(coin.gameObject.activeInHierarchy);
        Near(place, coin.localPosition);
    }

    [Fact]
    public void SplinePassesThroughItsNodesByEndMode()
    {
        // The four nodes are added as children in order and form the corners of a 10 by 10 square.
        SplineController spline = new GameObject("path").AddComponent<SplineController>();
        Vector3[] nodes = { V(0, 0, 0), V(10, 0, 0), V(10, 0, 10), V(0, 0, 10) };
        foreach (Vector3 node in nodes)
        {
            new GameObject("n").transform.parent = spline.transform;
            spline.transform.GetChild(spline.transform.GetChildCount() - 1).position = node;
        }
        spline.Setup();
        // In the default mode, the curve passes node i at t = i/3, that is at 0, 1/3, 2/3 and 1.
        for (int i = 0; i < 4; i++)
        {
            Near(nodes[i], spline.getPoint(i / 3f));
        }
        // AUTOCLOSED makes a loop: t = 1 returns to the first node, and t = 0.5, halfway round
        // four nodes, is the third node.
        spline.endPointsMode = eEndPointsMode.AUTOCLOSED;
        spline.Setup();
        Near(nodes[0], spline.getPoint(1));
        Near(nodes[2], spline.getPoint(0.5f));
        // In EXPLICIT mode the curve runs from the second node at t = 0 to the third node at t =
        // 1, so the first and last nodes are not its ends.
        spline.endPointsMode = eEndPointsMode.EXPLICIT;
        spline.Setup();
        Near(nodes[1], spline.getPoint(0));
        Near(nodes[2], spline.getPoint(1));
    }

    /// <summary>
    /// Shorthand for writing the spline node coordinates.
    /// </summary>
    static Vector3 V(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }
}
