// Each test starts from an empty engine and empty prefs, builds the example's scene and runs its
// first frame, as the game's start does. The engine is one static world, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected GameTest()
    {
        Console.SetError(TextWriter.Null);
        Engine.Clear();
        UnityEngine.Random.InitState(7);
        SoundOpen.isSoundOpen = true;
        ChooseRole.role = 9;
        Player.my_Role = 9;
        UIItemSlot.held = null;
        Scene.Build();
        Engine.Frame();
    }

    protected static Player Runner { get { return Player.self; } }

    protected static float Z { get { return Runner.transform.position.z; } }

    protected static ModelControl Model { get { return Runner.rolesTrans[Player.my_Role].GetComponent<ModelControl>(); } }

    protected static void Run(int frames)
    {
        Engine.Run(frames);
    }

    protected static GameObject Find(string path)
    {
        return GameObject.Find(path);
    }

    protected static void Click(string path, string message, object argument = null)
    {
        Find(path).SendMessage(message, argument);
    }

    protected static string Text(string path)
    {
        return Find(path).GetComponent<UILabel>().text;
    }

    protected static T Get<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }

    /// <summary>
    /// The menu clicks that start a run.
    /// </summary>
    protected static void StartRun()
    {
        Click("UI", "ClickStart");
        Click("UI", "PlayToChoose");
        Click("UI", "ClickPlay");
    }

    /// <summary>
    /// Holds the key, then one more frame in which the runner acts on it.
    /// </summary>
    protected static void Key(KeyCode key, int frames = 1)
    {
        Engine.Hold(key, frames);
        Run(frames + 1);
    }

    protected static T Private<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(target);
    }

    /// <summary>
    /// A bare road piece from the pool, with nothing to pick up.
    /// </summary>
    protected static ObjectUtil Road(float z, string tag = "scene_connect")
    {
        ObjectUtil road = Spawn(tag, z).GetComponent<ObjectUtil>();
        road.ShowCoins(false);
        road.ShowSkill(false);
        road.ShowTreasure(false);
        return road;
    }

    /// <summary>
    /// More road behind the start, and the runner at its beginning.
    /// </summary>
    protected static void Backstretch(int pieces)
    {
        for (int i = 1; i <= pieces; i++)
        {
            Road(-60 * i);
        }
        Runner.transform.position = new Vector3(0, 0, -60 * pieces + 10);
    }

    protected static int Prefs(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    /// <summary>
    /// Frames until the condition holds; false if it never does.
    /// </summary>
    protected static bool RunUntil(Func<bool> condition, int frames = 600)
    {
        for (int i = 0; i < frames && !condition(); i++)
        {
            Engine.Frame();
        }
        return condition();
    }

    /// <summary>
    /// Runs into the street's junction, turns with the key and passes the end marker of that way.
    /// </summary>
    protected static void TurnAt(StreetUtil street, KeyCode key)
    {
        Assert.True(RunUntil(() => street.transform.InverseTransformPoint(Runner.transform.position).z > 4));
        Key(key);
        Assert.True(RunUntil(street.IsTriggered, 60));
    }

    protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
    {
        Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + " but was " + actual);
    }

    /// <summary>
    /// A copy from the pool, put on the road ahead of the runner at the start and activated there,
    /// as a trap place does.
    /// </summary>
    protected static GameObject Spawn(string tag, float z, float y = 0)
    {
        GameObject go = ObjectPool.self.getObject(tag);
        go.transform.position = new Vector3(0, y, z);
        go.SetActiveRecursively(true);
        return go;
    }

    /// <summary>
    /// Starts the game again from an empty engine; prepare sets the prefs first.
    /// </summary>
    protected static void Restart(Action prepare)
    {
        Engine.Clear();
        prepare();
        Scene.Build();
        Engine.Frame();
    }

    /// <summary>
    /// What the game printed to standard output while the action ran.
    /// </summary>
    protected static string Printed(Action action)
    {
        TextWriter before = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }
}
