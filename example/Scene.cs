// The game's scene, built in code as the engine would load it: the objects the scripts look up or
// bind, every inspector field set, blank placeholders for art and sound. It is built under inactive
// roots, which are then activated in turn, so each Awake finds its fields.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Sixteen ids, used as the mission ids at 221 and, through them, as the row names under the
    /// Mission panel at 701.
    /// </summary>
    public static readonly string[] achievements = {
        "30001", "30002", "30003", "30004", "30101", "30102", "30103", "30104",
        "30201", "30202", "30203", "30204", "30301", "30302", "30303", "30304" };

    /// <summary>
    /// Every object made by Root, in creation order; Build activates them in this order at the end.
    /// </summary>
    static List<GameObject> roots;
    /// <summary>
    /// Pool templates collected by Prefab; handed to the ObjectPool at 264.
    /// </summary>
    static List<GameObject> prefabs;
    /// <summary>
    /// Kept so BuildUI can bind the treasure grid and mission rows to the same lists this
    /// PersistValues holds.
    /// </summary>
    static PersistValues persist;

    /// <summary>
    /// Builds and activates the scene; its first frame is the caller's.
    /// </summary>
    public static void Build()
    {
        // New lists on each call, so roots and prefabs made by an earlier Build are neither
        // activated again nor pooled.
        roots = new List<GameObject>();
        prefabs = new List<GameObject>();

        GameObject game = Root("Game");
        persist = Add<PersistValues>(game);
        // Thirty treasures: for i = 7 the id is "40007", the name "Treasure 7" and the image
        // "treasures07", since D2 pads to two digits. The grid at 695 makes exactly thirty images
        // to match.
        persist.treasureItems = Enumerable.Range(1, 30).Select(i => new TreasureItem {
            id = (40000 + i).ToString(), name = "Treasure " + i, imageName = "treasures" + i.ToString("D2") }).ToList();
        // One MissionItem per achievement id, each with progress 1 and a single reward of id
        // "00000", amount 100.
        persist.missionItems = achievements.Select(id => new MissionItem {
            id = id, name = "Mission " + id, progress = 1,
            rewards = new List<RewardItem> { new RewardItem { id = "00000", amount = 100 } } }).ToList();
        Add<PlayerData>(game);
        Add<DailyOnLine>(game);
        Add<FPSCounter>(game);

        GameObject music = Root("Music");
        foreach (string name in new[] { "trigger skill", "eat_crystal", "UI_buy", "UI_box_open" })
        {
            // Each gets a one-second, non-looping clip from the Sound defaults.
            Sound(music, name);
        }

        // The player is built before My_Last so its transform can be bound at 236.
        GameObject player = BuildPlayer();
        BuildCamera();
        // SaveMe finds this root by its name "My_Last" at 802, so renaming it makes that First
        // call throw.
        Add<MyLastState>(Root("My_Last")).play = player.transform;

        // Every string in these lists must equal the tag of a Prefab made in BuildPieces or
        // BuildTraps; each one here does.
        RoadManager roads = Add<RoadManager>(Root("RoadManager"));
        roads.turn1 = new[] { "forest_turn" };
        roads.first1 = new[] { "forest_a" };
        roads.second1 = new[] { "forest_b", "forest_c" };
        roads.third1 = new[] { "forest_d" };
        // Level 2 and level 3 share the same array instances here and at 244 to 248, so changing
        // an element of one changes the other.
        roads.turn2 = roads.turn3 = new[] { "mountain_turn" };
        roads.first2 = roads.first3 = new[] { "mountain_a" };
        roads.second2 = roads.second3 = new[] { "mountain_b" };
        roads.third2 = roads.third3 = new[] { "mountain_c" };
        roads.level1traps = new[] { "log", "bar", "saw", "stub", "board", "stone", "fence", "net", "poison", "hurdle", "low" };
        // "log" is in both the level-1 and the level-2/3 lists, so it can appear at every level.
        roads.level2traps = roads.level3traps = new[] { "spine", "door", "spinedoor", "monster", "roundstone", "beam", "barrier", "hurt", "high", "log" };
        roads.level1to2 = "link_1to2";
        roads.level2to3 = "link_2to3";
        roads.level3to2 = "link_3to2";

        // The pool is created now but gets its prefabs at 264, after BuildPieces and BuildTraps
        // have filled the list; its root is still inactive, so Awake sees the full array.
        ObjectPool pool = Add<ObjectPool>(Root("ObjectPool"));
        MapManager map = Add<MapManager>(Root("MapManager"));
        // Select passes 0, 1 and 2 to Street, giving roots Street0 to Street2 at x 10000, 20000
        // and 30000.
        map.streets = Enumerable.Range(0, 3).Select(Street).ToArray();
        foreach (string name in new[] { "Sphere003", "Sphere004" })
        {
            // Two sky roots, each with a blank-material renderer and a uvRoate.
            GameObject sky = Root(name);
            Add<Renderer>(sky).sharedMaterial = new Material();
            Add<uvRoate>(sky);
        }
        BuildPieces();
        BuildTraps();
        pool.prefabs = prefabs.ToArray();

        // UI and Inventory are the last roots, so they are activated after the game, player,
        // camera, road and map objects. Program.Show finds both by these names.
        BuildUI();
        BuildInventory();

        // Activation order is Game, Music, Player, Roles, StartRoad, Main Camera, WanderPath,
        // My_Last, RoadManager, ObjectPool, MapManager, Street0 to 2, Sphere003, Sphere004, UI,
        // Inventory. Prefabs are not in this list, and Hidden children stay inactive.
        foreach (GameObject root in roots)
        {
            root.SetActive(true);
        }
    }

    static GameObject Root(string name)
    {
        // Created inactive, so components added and fields set before 271 do not wake until the
        // whole scene exists.
        GameObject go = new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        return go;
    }

    /// <summary>
    /// A template for the pool: inactive, tagged, never activated itself.
    /// </summary>
    static GameObject Prefab(string tag)
    {
        // Name and tag are the same string; the tag is what RoadManager's lists and Program.Ahead
        // match against.
        GameObject go = new GameObject(tag);
        go.SetActive(false);
        go.tag = tag;
        prefabs.Add(go);
        return go;
    }

    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0, float yaw = 0)
    {
        // Placement is local to the parent; yaw turns about y in degrees, and scale is reset to
        // one.
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.transform.localRotation = Quaternion.Euler(0, yaw, 0);
        go.transform.localScale = Vector3.one;
        return go;
    }

    static GameObject Hidden(GameObject parent, string name)
    {
        // Stays inactive even after its root is activated, so its components do not wake with the
        // root.
        GameObject go = Child(parent, name);
        go.SetActive(false);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new()
    {
        return go.AddComponent<T>();
    }

    static Vector3 V(float x, float y, float z)
    {
        return new Vector3(x, y, z);
    }

    static BoxCollider Box(GameObject go, Vector3 center, Vector3 size, bool trigger = true)
    {
        // Trigger by default. Floors, walls and the start-road floor pass false to make solid
        // boxes.
        BoxCollider box = Add<BoxCollider>(go);
        box.center = center;
        box.size = size;
        box.isTrigger = trigger;
        return box;
    }

    static AudioSource Sound(GameObject parent, string name, float seconds = 1, bool loop = false)
    {
        AudioSource sound = Add<AudioSource>(Child(parent, name));
        // Mono clip at 44100 Hz, with length seconds × 44100 samples; for example, the 3-second
        // "Start" sound gets 132300 samples. The int cast truncates any fraction.
        sound.clip = AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        sound.loop = loop;
        return sound;
    }

    static UILabel Label(GameObject parent, string name, string text = "")
    {
        UILabel label = Add<UILabel>(Child(parent, name));
        label.text = text;
        return label;
    }

    /// <summary>
    /// The click sends function to target; for example, the Back button at 690 sends "ClickBack" to
    /// the UI root.
    /// </summary>
    static GameObject Button(GameObject parent, string name, GameObject target, string function)
    {
        GameObject button = Child(parent, name);
        UIButtonMessage message = Add<UIButtonMessage>(button);
        message.target = target;
        message.functionName = function;
        return button;
    }

    static GameObject BuildPlayer()
    {
        GameObject go = Root("Player");
        // Capsule of height 6 centred at y 3, so it spans local y 0 to 6 with radius 1.
        CharacterController controller = Add<CharacterController>(go);
        controller.height = 6;
        controller.radius = 1;
        controller.center = V(0, 3, 0);
        Player player = Add<Player>(go);
        Add<Scoll>(go);
        player.m_moveSpeed = 40;
        player.m_accelerationSpeed = 80;
        player.m_shiftSpeed = 15;
        player.m_jumpLastTime = 0.5f;
        // The head sits at y 5, inside the capsule's top.
        player.m_headTransform = Child(go, "Head", 0, 5, 0).transform;
        player.invincibleObj = Child(go, "Invincible");
        // The orb sits at (3, 3, 0) under the invincible object, and its WudiMove is given the
        // player's transform.
        Add<WudiMove>(Child(player.invincibleObj, "Orb", 3, 3, 0)).tr = go.transform;
        player.magnetObj = Child(go, "Magnet");
        Add<Rotate1>(player.magnetObj);
        // Fire, water and background sounds loop.
        player.fireSound = Sound(go, "Fire", 1, true);
        player.waterSound = Sound(go, "Water", 1, true);
        player.backgroundSound = Sound(go, "Background", 1, true);

        GameObject roles = Root("Roles");
        // Twelve hidden models, so rolesTrans indices run 0 to 11.
        player.rolesTrans = Enumerable.Range(0, 12).Select(i => Model(roles, i)).ToArray();

        GameObject start = Root("StartRoad");
        RoadUtil road = Add<RoadUtil>(start);
        // The start marker is at z -20 and the end at z 40. The floor box at 385 (centre z 10,
        // length 60) spans exactly that, with its top at y 0.
        road.m_start = Child(start, "start", 0, 0, -20).transform;
        road.m_end = Child(start, "end", 0, 0, 40).transform;
        Add<ObjectUtil>(start);
        Box(Child(start, "floor"), V(0, -1, 10), V(30, 2, 60), false);
        // The sign's JBaround gets jbRound 45.
        Add<JBaround>(Child(start, "Sign")).jbRound = 45;
        player.startRoad = start.transform;
        return go;
    }

    static Transform Model(GameObject roles, int index)
    {
        // Named Role0 to Role11 and hidden, so none wakes when the Roles root activates.
        GameObject model = Hidden(roles, "Role" + index);
        ModelControl control = Add<ModelControl>(model);
        control.ani = Add<Animation>(model);
        // Animation clip names the model control plays; the Animation added at 395 holds no clips
        // here.
        control.runName = "run";
        control.jumpName = "jump";
        control.slipeName = "slide";
        control.skateName = "skate";
        control.idleName = "idle";
        control.deadName = "dead";
        control.hitWallSound = Sound(model, "HitWall");
        control.slideSound = Sound(model, "Slide");
        control.fallSound = Sound(model, "Fall");
        // Only the run sound loops; hit-wall, slide, fall and jump play once.
        control.runSound = Sound(model, "Run", 1, true);
        control.jumpSound = Sound(model, "Jump");
        control.body = Child(model, "Body");
        Add<Rigidbody>(Child(control.body, "Spine"));
        // The book sits at (0, 3, 1) in front of the body, with a BookControl on its Cover child.
        control.book = Child(model, "Book", 0, 3, 1);
        Add<BookControl>(Child(control.book, "Cover"));
        GameObject cloth = Child(model, "Cloth");
        Add<Renderer>(cloth).sharedMaterial = new Material();
        control.clothTrans = cloth.transform;
        // Two blank 1×1 textures as the clothes set.
        control.clothes = new[] { new Texture2D(1, 1), new Texture2D(1, 1) };
        return model.transform;
    }

    static CameraAttribute Preset(float far, float jump, Color fog)
    {
        // Fog ends at half the far plane: a far of 600 gives fogEnd 300. Fog start, camera
        // distance and height are the same for all presets.
        return new CameraAttribute {
            fogColor = fog, fogStart = 50, fogEnd = far / 2, cameraFarValue = far, jumpSpeed = jump, distance = 20, height = 8 };
    }

    static void BuildCamera()
    {
        GameObject go = Root("Main Camera");
        go.tag = "MainCamera";
        // Starting position is 25 behind and 12 above the origin, near the start road.
        go.transform.position = V(0, 12, -25);
        Add<Camera>(go);
        Add<Animation>(go);
        smoothfollow follow = Add<smoothfollow>(go);
        // attribute1 also serves as the starting curAttribute. The three stages differ in far
        // plane (600, 800, 1000), jump speed and fog colour.
        follow.attribute1 = follow.curAttribute = Preset(600, 10, new Color(0.6f, 0.8f, 1));
        follow.attribute2 = Preset(800, 12, new Color(0.7f, 0.6f, 0.5f));
        follow.attribute3 = Preset(1000, 10, new Color(0.3f, 0.3f, 0.4f));
        follow.m_shakeSize = 0.5f;
        follow.m_shakeTime = 0.3f;
        follow.m_shakeInterval = 1;
        follow.wanderSound = Sound(go, "Wander", 1, true);
        follow.startSound = Sound(go, "Start", 3);

        // Four nodes, each 25 from the origin on the four axes, at heights 10 to 14. AUTOCLOSED
        // links n3 back to n0, making a loop.
        GameObject path = Root("WanderPath");
        follow.pathController = Add<SplineController>(path);
        follow.pathController.endPointsMode = eEndPointsMode.AUTOCLOSED;
        Child(path, "n0", 25, 12, 0);
        Child(path, "n1", 0, 14, 25);
        Child(path, "n2", -25, 12, 0);
        Child(path, "n3", 0, 10, -25);
    }

    /// <summary>
    /// A junction: the runner comes in along +z, turns left to side1 or right to side2 before the
    /// wall, and passes the end marker of that way.
    /// </summary>
    static StreetUtil Street(int index)
    {
        GameObject street = Root("Street" + index);
        // Streets sit 10000 apart on x, far from the start road and from each other.
        street.transform.position = V(10000 * (index + 1), 0, 0);
        StreetUtil util = Add<StreetUtil>(street);
        RoadUtil road = Add<RoadUtil>(street);
        road.m_start = Child(street, "start").transform;
        road.m_end = Child(street, "end", 0, 0, 30).transform;
        util.myRoadUtil = road;
        // side1 lies 40 to the left, turned -90°, and side2 40 to the right, turned 90°, both
        // halfway along the street at z 15.
        util.side1 = Child(street, "side1", -40, 0, 15, -90).transform;
        util.side2 = Child(street, "side2", 40, 0, 15, 90).transform;
        // The floor spans x -40 to 40 and z 0 to 30 with its top at y 0. The solid wall at 466
        // fills z 30 to 32, up to height 30.
        Box(Child(street, "floor"), V(0, -1, 15), V(80, 2, 30), false);
        Box(Child(street, "wall"), V(0, 15, 31), V(80, 30, 2), false);
        GameObject turn = Child(street, "turn_both");
        turn.tag = "turn box";
        // The turn box covers x -10 to 10 and z 2 to 24. The boost box at 472 has the same volume
        // and name; only the tag tells them apart.
        Box(turn, V(0, 5, 13), V(20, 10, 22));
        GameObject accelerate = Child(street, "turn_both");
        accelerate.tag = "accalerate_box";
        Box(accelerate, V(0, 5, 13), V(20, 10, 22));
        // The boost turn is always sent toward side1.
        Add<Accalarate_Turn>(accelerate).side = util.side1;
        for (int side = 1; side <= 2; side++)
        {
            // End markers sit at x -36 and x 36. Their 90° yaw lays the 30-long box along z (0 to
            // 30) and its 4 thickness along x (34 to 38 on the right).
            GameObject end = Child(street, "end" + side, side == 1 ? -36 : 36, 0, 15, side == 1 ? -90 : 90);
            end.tag = "end";
            Box(end, V(0, 5, 0), V(30, 10, 4));
        }
        GameObject fall = Child(street, "fall");
        Add<FallTrigger>(fall);
        // The fall box spans y -35 to -25 over 300 × 300 and catches a runner who drops off the
        // floor.
        Box(fall, V(0, -30, 15), V(300, 10, 300));
        return util;
    }

    /// <summary>
    /// A straight piece, 30 wide and 60 long, with its coins, skill pickups, treasure, save point
    /// and the boost's jump mark; trap places at z 30.
    /// </summary>
    static GameObject Piece(string tag, params Type[] trapPlaces)
    {
        GameObject piece = Prefab(tag);
        RoadUtil road = Add<RoadUtil>(piece);
        // Start at z 0 and end at z 60 match the floor at 497, which spans z 0 to 60 and x -15 to
        // 15.
        road.m_start = Child(piece, "start").transform;
        road.m_end = Child(piece, "end", 0, 0, 60).transform;
        ObjectUtil util = Add<ObjectUtil>(piece);
        Box(Child(piece, "floor"), V(0, -1, 30), V(30, 2, 60), false);
        GameObject fall = Child(piece, "fall");
        Add<FallTrigger>(fall);
        Box(fall, V(0, -30, 30), V(300, 10, 300));
        // Save line across the road from z 1 to 3, right at the piece's entry.
        GameObject save = Child(piece, "save", 0, 0, 2);
        Add<RoadTriggerUtil>(save);
        Box(save, V(0, 5, 0), V(30, 10, 2));
        // Jump mark across the road at z 24, before the trap places at z 30.
        GameObject jump = Child(piece, "jump", 0, 0, 24);
        Add<Jmp>(jump);
        Box(jump, V(0, 5, 0), V(30, 10, 2));

        util.coins = Child(piece, "coins");
        // Five coins at height 1.5: two before the trap places and three after.
        foreach (float z in new float[] { 8, 14, 40, 46, 52 })
        {
            GameObject coin = Child(util.coins, "coin", 0, 1.5f, z);
            Add<Item01Trigger>(coin);
            Add<Rotate>(Child(coin, "mesh"));
            Box(coin, Vector3.zero, V(2, 2, 2));
            // The magnet box reaches 20 on each side of its coin, so neighbouring coins' boxes
            // overlap.
            GameObject magnet = Child(coin, "magnet");
            Add<CoinMove>(magnet);
            Box(magnet, Vector3.zero, V(40, 10, 40));
        }
        // All four skill pickups share one spot at (0, 2, 40). util.skills keeps them in the order
        // magnet, invincible, boost, food.
        GameObject skills = Child(piece, "skills", 0, 2, 40);
        util.skills = new[] {
            Skill<MagnetTrigger>(skills, "magnet"), Skill<InvincibleTrigger>(skills, "invincible"),
            Skill<Accalarate_Util>(skills, "boost"), Skill<Item02Trigger>(skills, "food") };
        // The treasure is at z 46, the same z as a coin, half a unit higher.
        util.treasure = Child(piece, "treasure", 0, 2, 46);
        Add<TreasureTrigger>(util.treasure);
        Add<Rotate1>(util.treasure);
        Box(util.treasure, Vector3.zero, V(3, 3, 3));

        // One place per type, in the order given, all at z 30. Pieces given two types get two
        // places on the same spot.
        util.trapPlaces = trapPlaces.Select(type => Place(piece, type)).ToArray();
        return piece;
    }

    static GameObject Skill<T>(GameObject parent, string name) where T : Component, new()
    {
        GameObject skill = Child(parent, name);
        Add<T>(skill);
        // Each skill pickup spins and has a 3-cube trigger.
        Add<SkillRotate>(skill);
        Box(skill, Vector3.zero, V(3, 3, 3));
        return skill;
    }

    /// <summary>
    /// A trap place: a Trap*Util or My_Trap*Util with a position in each of three lanes, or the
    /// spline one with its path across the road.
    /// </summary>
    static GameObject Place(GameObject piece, Type type)
    {
        GameObject place = Child(piece, type.Name, 0, 0, 30);
        // The type is only known at run time, so AddComponent's generic form is built and invoked
        // by reflection.
        Component util = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(place, null);
        if (util is Trap03Util spline)
        {
            // The spline place gets a path child with five nodes at x -10, -5, 0, 5 and 10, across
            // the road. It returns early without lanes.
            spline.controller = Add<SplineController>(Child(place, "path"));
            foreach (float x in new float[] { -10, -5, 0, 5, 10 })
            {
                Child(spline.controller.gameObject, "n", x);
            }
            return place;
        }
        // Every non-spline type passed in must have a public positions field. Otherwise GetField
        // returns null and SetValue throws a NullReferenceException. Lanes are at x -9, 0 and 9.
        type.GetField("positions").SetValue(util, new float[] { -9, 0, 9 }.Select(x => Child(place, "lane", x).transform).ToArray());
        // shiftLength is optional and set to 2 only where the type declares it.
        if (type.GetField("shiftLength") != null)
        {
            type.GetField("shiftLength").SetValue(util, 2f);
        }
        return place;
    }

    static void BuildPieces()
    {
        // Each tag named in RoadManager's piece lists gets a piece here. The extra tags below
        // (scene_connect, shanlu_little_01, scene_to3 and forest_river) are in none of those
        // lists.
        Piece("forest_turn", typeof(Trap01Util));
        Piece("forest_a", typeof(Trap02Util));
        Piece("forest_b", typeof(Trap08Util));
        Piece("forest_c", typeof(Trap11Util));
        Piece("forest_d", typeof(Trap03Util));
        Piece("mountain_turn", typeof(Trap06Util));
        Piece("mountain_a", typeof(Trap13Util), typeof(My_Trap01Util));
        Piece("mountain_c", typeof(My_Trap15Util), typeof(Trap10Util));
        Piece("link_1to2", typeof(Trap04Util));
        Piece("link_2to3", typeof(Trap05Util));
        Piece("link_3to2", typeof(My_Trap05Util));
        Piece("scene_connect");
        // Stage triggers at z 10: this piece's CameraTrigger switches to level 2, scene_to3's to 3
        // and forest_river's to 1.
        Add<CameraTrigger>(Trigger(Piece("shanlu_little_01", typeof(My_Trap02Util)), "stage", 10)).toLevel = 2;
        Add<CameraTrigger>(Trigger(Piece("scene_to3", typeof(My_Trap03Util)), "stage", 10)).toLevel = 3;
        GameObject river = Piece("forest_river", typeof(Trap07Util));
        Add<CameraTrigger>(Trigger(river, "stage", 10)).toLevel = 1;
        // A second trigger on the river, at z 20, drives RenderUtil.
        RenderUtil render = Add<RenderUtil>(Trigger(river, "fx", 20));
        // Rain and Mist are free objects under no root. They start active, so they are deactivated
        // here, and Build's activation loop never reaches them.
        render.fxObjs = new[] { new GameObject("Rain"), new GameObject("Mist") };
        foreach (GameObject fx in render.fxObjs)
        {
            fx.SetActive(false);
        }

        GameObject mountain = Piece("mountain_b", typeof(Trap12Util), typeof(Trap09Util));
        // The mountain area box spans z 30 to 60 and is 10 high.
        GameObject area = Child(mountain, "mountain", 0, 0, 45);
        Box(area, V(0, 5, 0), V(30, 10, 30));
        ground mountainArea = Add<ground>(area);
        // A 10-wide ground strip at x 9 (x 4 to 14, top at y 0) over the same z range.
        mountainArea.mountinGround = Child(mountain, "mountain ground", 9, 0, 45);
        Box(mountainArea.mountinGround, V(0, -1, 0), V(10, 2, 30));
    }

    static GameObject Trigger(GameObject piece, string name, float z)
    {
        // A 2-thick box across the 30-wide road, 10 high, at the given z.
        GameObject trigger = Child(piece, name, 0, 0, z);
        Box(trigger, V(0, 5, 0), V(30, 10, 2));
        return trigger;
    }

    /// <summary>
    /// An obstacle's box: a lane wide, from y up to y + height.
    /// </summary>
    static GameObject Hit<T>(GameObject parent, string name, float y, float height) where T : Component, new()
    {
        // A null name puts the component and box on the parent itself instead of a new child.
        GameObject go = name == null ? parent : Child(parent, name);
        Add<T>(go);
        // The box rises from y to y + height. For example, "high" (3, 4) fills y 3 to 7 and "low"
        // (0, 2) fills 0 to 2. The width of 8 is narrower than the 9 between lanes.
        Box(go, V(0, y + height / 2, 0), V(8, height, 2));
        return go;
    }

    static void BuildTraps()
    {
        Hit<Trap01Trigger>(Prefab("log"), null, 0, 3);
        Hit<Trap08Trigger>(Prefab("bar"), null, 0, 3);
        // The blade sits at y 3, and its box runs from local -3 to 3, so the saw covers prefab y 0
        // to 6.
        Add<SawControl>(Hit<Trap05Trigger>(Child(Prefab("saw"), "blade", 0, 3), null, -3, 6));
        Hit<My_Trap01Trigger>(Prefab("fence"), null, 0, 3);
        Hit<My_Trap05Trigger>(Prefab("net"), null, 3, 4);
        Hit<DuShi>(Prefab("poison"), null, 0, 1);
        Hit<My_Trap03Trigger>(Prefab("hurdle"), null, 0, 2);
        Hit<JumpTrigger>(Prefab("low"), null, 0, 2);
        Add<SpineTrapControl>(Hit<Trap10Trigger>(Prefab("spine"), "spikes", 0, 3));
        // This door is deactivated after its components are added, so inside the prefab it starts
        // hidden, unlike the spinedoor at 629.
        Add<StoneDoorControl>(Hit<Trap07Trigger>(Prefab("door"), "door", 0, 8)).gameObject.SetActive(false);
        Add<SpineDoorControl>(Hit<Trap04Trigger>(Prefab("spinedoor"), "door", 0, 8));
        Add<RoundStoneControl>(Hit<Trap09Trigger>(Prefab("roundstone"), "stone", 2, 4));
        Hit<My_Trap15Trigger>(Prefab("beam"), null, 3, 4);
        Hit<My_Trap02Trigger>(Prefab("barrier"), null, 0, 8);
        Hit<HurtTrigger>(Prefab("hurt"), null, 0, 3);
        Hit<SlideTrigger>(Prefab("high"), null, 3, 4);

        GameObject stub = Prefab("stub");
        GameObject stubSensor = Child(stub, "sensor");
        // The sensor box spans z -14 to -10, before the stub. Both sensors here and at 645 and 655
        // are named "sensor", which Program.Ahead skips.
        Box(stubSensor, V(0, 5, -12), V(30, 10, 4));
        // StubTrigger is handed the StubControl on the stub child, so the sensor can drive it.
        Add<StubTrigger>(stubSensor).stubController = Add<StubControl>(Hit<Trap11Trigger>(stub, "stub", 0, 3));

        GameObject board = Prefab("board");
        MoveBoardControl plank = Add<MoveBoardControl>(Hit<Trap02Trigger>(board, "plank", 0, 3));
        // The plank moves between x -10 and x 10.
        plank.start = Child(board, "start", -10).transform;
        plank.end = Child(board, "end", 10).transform;
        // The sensor is a child of the plank, so it moves with it. Its box spans z -17 to -13.
        GameObject boardSensor = Child(plank.gameObject, "sensor");
        Add<IdleTrigger>(boardSensor);
        Box(boardSensor, V(0, 5, -15), V(30, 10, 4));

        GameObject stone = Prefab("stone");
        // The rock starts hidden, 15 above the road.
        GameObject rock = Hidden(stone, "rock");
        rock.transform.localPosition = V(0, 15, 0);
        Add<FallStoneControl>(rock);
        Add<Trap03Trigger>(rock);
        Box(rock, Vector3.zero, V(6, 6, 6));
        GameObject stoneSensor = Child(rock, "sensor");
        Add<IdleTrigger>(stoneSensor);
        // Under the rock at y 15, this centre (-10, -15) places the sensor at prefab y 0 to 10 and
        // z -17 to -13.
        Box(stoneSensor, V(0, -10, -15), V(30, 10, 4));

        GameObject monster = Prefab("monster");
        Trap12Movement chase = Add<Trap12Movement>(monster);
        // The chase box on the prefab itself spans z -40 to 0, behind the monster at z 5.
        Box(monster, V(0, 5, -20), V(30, 10, 40));
        GameObject beast = Child(monster, "monster", 0, 0, 5);
        chase.monster = beast.transform;
        chase.ani = Add<Animation>(beast);
        // Trigger and movement share the beast's one Animation.
        Add<Trap12Trigger>(beast).ani = chase.ani;
        Box(beast, V(0, 3, 0), V(4, 6, 4));
    }

    static void BuildUI()
    {
        GameObject ui = Root("UI");
        PanelManager panels = Add<PanelManager>(ui);
        // These name strings are read back below; the Back button uses toMainName at 690, so the
        // two stay in step.
        panels.toMainName = "ClickBack";
        panels.toStoreName = "BackToStore";
        panels.highScoreBoard = "high_score";
        panels.richListBoard = "rich_list";

        GameObject panel = Child(ui, "Panel");
        panels.panel = panel;
        PanelInOut slide = Add<PanelInOut>(panel);
        slide.right = Child(ui, "RightAnchor").transform;
        // The left anchor sits 1000 to the left of the right anchor at the UI origin.
        slide.left = Child(ui, "LeftAnchor", -1000).transform;
        slide.leftPanels = panels.mainPanel = Hidden(panel, "Main");
        Add<CrystalUpdate>(panels.mainPanel).crystalLabel = Label(panels.mainPanel, "Crystal");
        BetaPanel beta = Add<BetaPanel>(Child(panels.mainPanel, "Beta"));
        beta.achievementObj = Child(beta.gameObject, "Achievements");
        beta.leaderboardObj = Child(beta.gameObject, "Leaderboard");
        slide.rightPanels = Hidden(panel, "RightFrame");
        slide.backBookPanel = Hidden(panel, "Back");
        // Sends "ClickBack" to the UI root, where the PanelManager is.
        panels.backMessage = Button(slide.backBookPanel, "Button", ui, panels.toMainName).GetComponent<UIButtonMessage>();

        panels.treasurePanel = Hidden(panel, "Treasure");
        TreasureGrid grid = Add<TreasureGrid>(panels.treasurePanel);
        // Shares the list made at 219, not a copy of its contents, so the grid sees the same
        // TreasureItem objects.
        grid.treasures = persist.treasureItems;
        // Children item01 to item30, each with a "treasure" sprite; the count of 30 matches 219.
        grid.treasureImages = Enumerable.Range(1, 30).Select(i =>
            Add<UISprite>(Child(Child(panels.treasurePanel, "item" + i.ToString("D2")), "treasure"))).ToList();

        panels.missionPanel = Hidden(panel, "Mission");
        foreach (MissionItem mission in persist.missionItems)
        {
            // Rows are named by mission id, and each is bound to the MissionItem object held by
            // persist.
            GameObject row = Child(panels.missionPanel, mission.id);
            MissionItemData data = Add<MissionItemData>(row);
            data.mission = mission;
            data.completeSprite = Add<UISprite>(Child(row, "done"));
        }

        panels.scorePanel = Hidden(panel, "Score");
        ScorePanel score = Add<ScorePanel>(panels.scorePanel);
        score.maxScoreLabel = Label(panels.scorePanel, "MaxScore");
        score.maxCoinLabel = Label(panels.scorePanel, "MaxCoin");
        score.maxDistanceLabel = Label(panels.scorePanel, "MaxDistance");
        score.totalCoinLabel = Label(panels.scorePanel, "TotalCoin");
        score.totalDistanceLabel = Label(panels.scorePanel, "TotalDistance");
        score.totalPlayTime = Label(panels.scorePanel, "PlayCount");

        panels.settingPanel = Hidden(panel, "Setting");
        SoundOpen sound = Add<SoundOpen>(panels.settingPanel);
        sound.soundOpen = Add<UISprite>(Child(panels.settingPanel, "SoundOn"));
        sound.soundClose = Add<UISprite>(Child(panels.settingPanel, "SoundOff"));
        Add<OptionsPanel>(panels.settingPanel);

        panels.storePanel = Hidden(panel, "Store");
        Add<MyStorePael>(panels.storePanel).money = Label(panels.storePanel, "Crystal");
        Add<StorePanel>(panels.storePanel);

        BuildCharacters(ui, panels);

        // Skill, Upgrades and the panels after them hang from the UI root, not from Panel, so
        // PanelInOut's anchors do not hold them.
        panels.skillPanel = Hidden(ui, "Skill");
        foreach (string id in new[] { "20006", "20007", "20008" })
        {
            GameObject row = Child(panels.skillPanel, id);
            ConsumerItemData data = Add<ConsumerItemData>(row);
            // Ids 20006, 20007 and 20008 are named Revive, Color crystal and Double coins, each
            // priced 300 with quantity 1.
            data.item = new ConsumerItem { id = id, name = id == "20006" ? "Revive" : id == "20007" ? "Color crystal" : "Double coins", price = 300, quantity = 1 };
            // Each Buy button sends "OnBuy" to its own row.
            data.buyButtonObj = Button(row, "Buy", row, "OnBuy");
            data.priceLabel = Label(row, "Price");
            data.amountLabel = Label(row, "Amount");
        }

        panels.upgradesPanel = Hidden(ui, "Upgrades");
        foreach (string id in new[] { "80000", "80001", "80002" })
        {
            GameObject row = Child(panels.upgradesPanel, id);
            UpgradeItemData data = Add<UpgradeItemData>(row);
            // The id is set both on the data and on its item.
            data._id = id;
            data.item = new UpgradeItem { id = id, name = id == "80000" ? "Magnet" : id == "80001" ? "Invincible" : "Boost" };
            data.buyButtonObj = Button(row, "Buy", row, "OnBuy");
            data.priceLabel = Label(row, "Price");
        }

        panels.buyCoinPanel = Hidden(ui, "BuyCoin");
        Add<BuyCoinPanel>(panels.buyCoinPanel);
        panels.moneyWarnPanel = Hidden(ui, "MoneyWarn");
        Add<MoneyWarnPanel>(panels.moneyWarnPanel);
        // MoneyWarn has a NotEnoughMoney; MoneyWarnNoBuy at 755 does not.
        Add<NotEnoughMoney>(panels.moneyWarnPanel);
        panels.moneyWarnWithoutBuyPanel = Hidden(ui, "MoneyWarnNoBuy");
        Add<MoneyWarnPanel>(panels.moneyWarnWithoutBuyPanel);

        BuildChoose(ui, panels);
        BuildChest(ui, panels);

        panels.helpPanel = Hidden(ui, "Help");
        Add<HelpPaper>(panels.helpPanel);

        panels.confirmExitPanel = Hidden(ui, "GameOver");
        GameOverScene over = Add<GameOverScene>(panels.confirmExitPanel);
        over.crystalLabel = Label(panels.confirmExitPanel, "Crystal");
        over.distanceLabel = Label(panels.confirmExitPanel, "Distance");
        over.scoreLabel = Label(panels.confirmExitPanel, "Score");
        over.highScoreLable = Label(panels.confirmExitPanel, "Best");
        Add<DeathRestart>(panels.confirmExitPanel);

        panels.gameExitPanel = Hidden(ui, "GameExit");

        panels.rankPanel = Hidden(ui, "Rank");
        Ranking rank = Add<Ranking>(panels.rankPanel);
        rank.rank1Lable = Label(panels.rankPanel, "1");
        rank.rank2Lable = Label(panels.rankPanel, "2");
        rank.rank3Lable = Label(panels.rankPanel, "3");
        rank.rank4Lable = Label(panels.rankPanel, "4");
        rank.rank5Lable = Label(panels.rankPanel, "5");

        panels.playPanel = Hidden(ui, "Play");
        RunningPanel running = Add<RunningPanel>(panels.playPanel);
        running.coinLabel = Label(panels.playPanel, "Coins");
        running.scoreLabel = Label(panels.playPanel, "Score");
        running.distanceLabel = Label(panels.playPanel, "Distance");
        running.countDown = Child(panels.playPanel, "CountDown");
        running.countDownLabel = Label(panels.playPanel, "CountDownLabel");

        panels.failPanel = Hidden(ui, "Fail");
        FailPanel fail = Add<FailPanel>(panels.failPanel);
        fail.crystalLabel = Label(panels.failPanel, "Crystal");
        fail.distanceLabel = Label(panels.failPanel, "Distance");
        fail.scoreLabel = Label(panels.failPanel, "Score");
        GameObject saveMe = Child(panels.failPanel, "SaveMe");
        SaveMe save = Add<SaveMe>(saveMe);
        save.deathCount = Label(saveMe, "Count");
        save.crystalLabel = Label(saveMe, "Crystal");
        save.distanceLabel = Label(saveMe, "Distance");
        save.scoreLabel = Label(saveMe, "Score");
        save.restartCost = Label(saveMe, "Cost");
        // Looks up the root made at 236 by name. It throws if BuildUI runs before that root
        // exists.
        save.lastPosition = roots.First(r => r.name == "My_Last").transform;
        save.myMenu = panels;
        // Reviving costs 500.
        save.restartMoney = 500;

        panels.pausePanel = Hidden(ui, "Pause");
        PausePanel pause = Add<PausePanel>(panels.pausePanel);
        pause.crystalLabel = Label(panels.pausePanel, "Crystal");
        pause.distanceLabel = Label(panels.pausePanel, "Distance");
        pause.scoreLabel = Label(panels.pausePanel, "Score");
        Add<MySelfRestart>(panels.pausePanel);
        // The exit dialog is hidden inside the hidden pause panel.
        Add<DialogExit>(Hidden(panels.pausePanel, "Dialog"));
    }

    static void BuildCharacters(GameObject ui, PanelManager panels)
    {
        panels.characterPanel = Hidden(ui, "Character");
        CharacterPanel characters = Add<CharacterPanel>(panels.characterPanel);
        // Three characters priced 0, 3000 and 6000. characters at 823 holds one child per entry,
        // in the same order, named after it.
        characters.characterDatas = new List<CharacterItem> {
            new CharacterItem { id = "10001", name = "Runner", price = 0 },
            new CharacterItem { id = "10002", name = "Ninja", price = 3000 },
            new CharacterItem { id = "10003", name = "Knight", price = 6000 } };
        characters.characters = characters.characterDatas.Select(c => Child(panels.characterPanel, c.name)).ToList();
        // Prev, Next and Buy send Left, Right and OnBuy to the character panel itself.
        characters.preObj = Button(panels.characterPanel, "Prev", panels.characterPanel, "Left");
        characters.nextObj = Button(panels.characterPanel, "Next", panels.characterPanel, "Right");
        characters.buyObj = Button(panels.characterPanel, "Buy", panels.characterPanel, "OnBuy");
        characters.unlockedObj = Child(panels.characterPanel, "Unlocked");
        characters.nameLabel = Label(panels.characterPanel, "Name");
        characters.priceLabel = Label(panels.characterPanel, "Price");
        GameObject icons = Child(panels.characterPanel, "Icons");
        Transform choose = Child(icons, "Chosen").transform;
        // The bound of 3 indexes characterDatas, so it must not exceed that list's count. Icons
        // sit 100 apart, at x 0, 100 and 200.
        for (int i = 0; i < 3; i++)
        {
            GameObject go = Child(icons, "Icon" + i, i * 100);
            CharacterIcon icon = Add<CharacterIcon>(go);
            icon.index = i;
            icon.id = characters.characterDatas[i].id;
            icon.spriteName = "character" + i;
            // All icons share a single Chosen marker.
            icon.chooseIcon = choose;
            Add<UISprite>(go).spriteName = "locked";
            // Icon boxes start disabled, with the sprite "locked".
            Box(go, Vector3.zero, V(80, 80, 1)).enabled = false;
        }
    }

    static void BuildChoose(GameObject ui, PanelManager panels)
    {
        panels.choosePanel = Hidden(ui, "Choose");
        ChoosePanel choose = Add<ChoosePanel>(panels.choosePanel);
        choose.reviveLabel = Label(panels.choosePanel, "Revive");
        choose.colorCrystalLabel = Label(panels.choosePanel, "ColorCrystal");
        choose.doubleCrystalLabel = Label(panels.choosePanel, "DoubleCrystal");
        // Each choice's collider sits on its label's object and is 80 × 80.
        choose.reviveCollider = Box(choose.reviveLabel.gameObject, Vector3.zero, V(80, 80, 1));
        choose.colorCrystalCollider = Box(choose.colorCrystalLabel.gameObject, Vector3.zero, V(80, 80, 1));
        choose.doubleCrystalCollider = Box(choose.doubleCrystalLabel.gameObject, Vector3.zero, V(80, 80, 1));
        Add<ChooseMyPanel>(panels.choosePanel).myMoney = Label(panels.choosePanel, "Crystal");

        GameObject strip = Child(panels.choosePanel, "Roles");
        ChooseRole roles = Add<ChooseRole>(strip);
        roles.StartTR = Child(panels.choosePanel, "Start").transform;
        // The strip's end marker is at x 20000.
        roles.EndTR = Child(panels.choosePanel, "End", 20000).transform;
        roles.roleName = Label(panels.choosePanel, "RoleName");
        // Twelve slots, of which the loop fills only 9 to 11; entries 0 to 8 stay null.
        roles.myRolesLists = new GameObject[12];
        roles.myRolesMoney = new UILabel[12];
        for (int i = 9; i < 12; i++)
        {
            // Roles 9, 10 and 11 sit at x 0, -10000 and -20000, with ids 10009 to 10011 and prices
            // 1000, 2000 and 3000.
            GameObject role = Child(strip, "Role" + i, (i - 9) * -10000);
            RolesAttri attri = Add<RolesAttri>(role);
            attri._id = (10000 + i).ToString();
            attri.price = (i - 8) * 1000;
            attri.money = roles.myRolesMoney[i] = Label(role, "Price");
            roles.myRolesLists[i] = role;
        }
    }

    static void BuildChest(GameObject ui, PanelManager panels)
    {
        panels.chestPanel = Hidden(ui, "Chest");
        ChestPanel chest = Add<ChestPanel>(panels.chestPanel);
        Add<Animation>(panels.chestPanel);
        chest.aniName = "chest_open";
        chest.glowObj = Child(panels.chestPanel, "Glow");
        // Probabilities sum to 100: 10 for id 10002 and 30 for each of the others.
        chest.contents = new List<ChestItem> {
            new ChestItem { id = "10002", probability = 10, amount = 1 },
            new ChestItem { id = "20006", probability = 30, amount = 1 },
            new ChestItem { id = "20008", probability = 30, amount = 1 },
            new ChestItem { id = "00000", probability = 30, amount = 1000 } };
        // One reward object per content entry, in the same order. Only id 10002 is marked unlock.
        chest.objs = chest.contents.Select(item => {
            GameObject go = Child(panels.chestPanel, "Reward" + item.id);
            ChestContent content = Add<ChestContent>(go);
            content.unlock = item.id == "10002";
            content.id = item.id;
            content.amount = item.amount;
            return go;
        }).ToList();
        chest.button = Child(panels.chestPanel, "Open");
        ChestOpenButton open = Add<ChestOpenButton>(chest.button);
        // Opening costs a key of id 20010 or 500 crystals.
        open.costKeyId = "20010";
        open.costCrystalAmount = 500;
        open.chest = chest;
        open.keyObj = Child(chest.button, "Key");
        open.keyAmountLabel = Label(open.keyObj, "Amount");
        open.crystalObj = Child(chest.button, "Crystal");
    }

    static void BuildInventory()
    {
        GameObject inventory = Root("Inventory");
        // Three items with ids 0 to 2, matching their list positions.
        Add<InvDatabase>(inventory).items = new List<InvBaseItem> {
            new InvBaseItem { id = 0, name = "Knife", slot = InvBaseItem.Slot.Weapon, minItemLevel = 1, maxItemLevel = 5 },
            new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 9 },
            new InvBaseItem { id = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 1, maxItemLevel = 5 } };
        GameObject hero = Child(inventory, "Hero");
        InvEquipment equipment = Add<InvEquipment>(hero);
        // Ids 0 and 2 are the Knife and the Shield of the database above.
        Add<EquipItems>(hero).itemIDs = new[] { 0, 2 };
        // EquipRandomItem and the weapon slot at 918 are given the hero's InvEquipment.
        Add<EquipRandomItem>(hero).equipment = equipment;
        GameObject weapon = Child(inventory, "WeaponSlot");
        UIEquipmentSlot slot = Add<UIEquipmentSlot>(weapon);
        slot.equipment = equipment;
        slot.slot = InvBaseItem.Slot.Weapon;
        slot.label = Label(weapon, "Label");
        GameObject bag = Child(inventory, "Bag");
        UIItemStorage storage = Add<UIItemStorage>(bag);
        // The bag holds up to four items but has one slot object, Slot0.
        storage.maxItemCount = 4;
        GameObject cell = Child(bag, "Slot0");
        UIStorageSlot stored = Add<UIStorageSlot>(cell);
        stored.storage = storage;
        stored.label = Label(cell, "Label");
    }
}
