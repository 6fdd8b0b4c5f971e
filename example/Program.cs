// The start of the game. The engine can't run here, so this plays its part: it builds the scene,
// runs frames of 1/30 s on the engine stand-in and hands on what the player types, one command a
// line:
//   run N                    N frames
//   key K [N]                hold key K (W, A, S, D, F, P, O, I, LeftArrow, RightArrow) N frames
//   swipe up|down|left|right a one-finger swipe
//   tilt X                   the device's tilt, held until changed
//   send PATH MESSAGE [ARG]  a click: the message to the object at that path, e.g. send UI ClickStart
//   show                     what the screen shows, and what lies ahead
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    static readonly Type[] pickups = {
        typeof(Item01Trigger), typeof(MagnetTrigger), typeof(InvincibleTrigger), typeof(Accalarate_Util), typeof(Item02Trigger), typeof(TreasureTrigger) };

    public static void Main()
    {
        Engine.UsePrefsFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".runner-prefs"));
        Scene.Build();
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Execute(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
        PlayerPrefs.Save();
    }

    static void Execute(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "run":
                Engine.Run(int.Parse(words[1]));
                break;
            case "key":
                int frames = words.Length > 2 ? int.Parse(words[2]) : 1;
                Engine.Hold(Enum.Parse<KeyCode>(words[1], true), frames);
                Engine.Run(frames);
                break;
            case "swipe":
                Swipe(words[1]);
                break;
            case "tilt":
                Engine.Tilt(new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), 0, 0));
                break;
            case "send":
                Send(words[1], words[2], words.Length > 3 ? Argument(string.Join(" ", words.Skip(3))) : null);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    public static void Swipe(string direction)
    {
        Vector2 start = new Vector2(200, 200);
        Vector2 step = direction == "up" ? new Vector2(0, 50) : direction == "down" ? new Vector2(0, -50)
            : direction == "left" ? new Vector2(-50, 0) : new Vector2(50, 0);
        Engine.Touch(start, start + step, start + step * 2);
        Engine.Run(4);
    }

    /// <summary>
    /// A click as NGUI delivers it: the handler's message on the object that holds it. Hidden
    /// objects can't be clicked.
    /// </summary>
    static void Send(string path, string message, object argument)
    {
        GameObject target = GameObject.Find(path);
        if (target == null)
        {
            Console.WriteLine("nothing to click at " + path);
            return;
        }
        target.SendMessage(message, argument);
    }

    static object Argument(string text)
    {
        bool flag;
        int number;
        float real;
        if (bool.TryParse(text, out flag))
        {
            return flag;
        }
        if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
        {
            return number;
        }
        if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
        {
            return real;
        }
        return text;
    }

    static string PathOf(Transform t)
    {
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// The active panels, every active label with its path and text, the runner and what lies ahead.
    /// </summary>
    static void Show()
    {
        PanelManager panels = PanelManager.me;
        Console.WriteLine("panels: " + string.Join(", ", typeof(PanelManager).GetFields()
            .Where(f => f.FieldType == typeof(GameObject) && f.Name != "panel")
            .Select(f => (GameObject)f.GetValue(panels)).Where(go => go != null && go.activeInHierarchy).Select(go => go.name)));
        foreach (string root in new[] { "UI", "Inventory" })
        {
            foreach (UILabel label in GameObject.Find(root).GetComponentsInChildren<UILabel>())
            {
                Console.WriteLine(PathOf(label.transform) + ": " + label.text);
            }
        }
        Player player = Player.self;
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture,
            "runner: {0} at {1} heading {2}, distance {3}, score {4}, coins {5}, crystals {6}, stage {7}",
            player.m_playerState, player.transform.position, player.GetForwardDirection(), (int)player.attribute.CurDistance,
            (int)player.attribute.CurScore, player.attribute.CurCoin, PersistValues.self.CryStal, RoadManager.self.m_curLevel));
        Console.WriteLine(Ahead(player));
    }

    /// <summary>
    /// What the renderer would show on the runner's way: each trap (by its tag, at its nearest
    /// part), pickup, turn box, wall and end marker whose box is within 60 ahead, nearest first,
    /// with its offset to the side. Parts not yet woken are not shown.
    /// </summary>
    static string Ahead(Player player)
    {
        Vector3 forward = player.GetForwardDirection();
        Vector3 right = Vector3.Cross(Vector3.up, forward);
        string[] traps = RoadManager.self.level1traps.Concat(RoadManager.self.level2traps).Concat(RoadManager.self.level3traps).ToArray();
        List<Collider> colliders = (List<Collider>)typeof(Engine).GetField("colliders", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Dictionary<object, Tuple<float, float, string>> seen = new Dictionary<object, Tuple<float, float, string>>();
        foreach (BoxCollider box in colliders.OfType<BoxCollider>().Where(b => b.enabled && b.gameObject.activeInHierarchy && b.name != "sensor"))
        {
            Transform root = box.transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            MonoBehaviour behaviour = box.GetComponent<MonoBehaviour>();
            bool trap = traps.Contains(root.tag);
            if (!trap && !(behaviour != null && pickups.Contains(behaviour.GetType())) && !box.CompareTag("turn box") && !box.CompareTag("end") && box.name != "wall")
            {
                continue;
            }
            Vector3 to = box.transform.TransformPoint(box.center) - player.transform.position;
            float ahead = Vector3.Dot(to, forward);
            float side = Vector3.Dot(to, right);
            object key = trap ? (object)root : box;
            if (ahead > 0 && ahead <= 60 && Math.Abs(side) < 40 && (!seen.ContainsKey(key) || ahead < seen[key].Item1))
            {
                seen[key] = Tuple.Create(ahead, side, trap ? root.tag : box.name);
            }
        }
        return "ahead: " + string.Join(", ", seen.Values.OrderBy(t => t.Item1).Select(t => t.Item3 + " " + Math.Round(t.Item1)
            + (Math.Round(t.Item2) == 0 ? "" : (t.Item2 < 0 ? " left " : " right ") + Math.Round(Math.Abs(t.Item2)))));
    }
}
