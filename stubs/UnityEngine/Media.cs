// Stand-in for the Unity engine: sound, animation, looks, camera, logging, and the outside services
// (the game service's sign-in, scores and achievements; the browser that OpenURL would open). No
// sound is heard and nothing is drawn: each keeps the state the scripts read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Sound data is silence; only the length counts.
    /// </summary>
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    /// <summary>
    /// A source without a clip plays a silent placeholder of one second. Playing runs on real time
    /// and stops at the clip's end unless it loops.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        [NonSerialized]
        bool playing;
        [NonSerialized]
        float started;

        public bool isPlaying
        {
            get { return playing && (loop || Time.realtimeSinceStartup - started < (clip == null ? 1 : clip.length)); }
        }

        public void Play()
        {
            playing = true;
            started = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            playing = false;
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    /// <summary>
    /// A clip plays until it is stopped or another replaces it.
    /// </summary>
    public class Animation : Behaviour
    {
        [NonSerialized]
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        [NonSerialized]
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                if (!states.TryGetValue(name, out state))
                {
                    states[name] = state = new AnimationState();
                }
                return state;
            }
        }

        public bool Play(string name)
        {
            playing = name;
            return true;
        }

        public void Stop()
        {
            playing = null;
        }

        public void Stop(string name)
        {
            if (playing == name)
            {
                playing = null;
            }
        }

        public bool IsPlaying(string name)
        {
            return playing != null && playing == name;
        }
    }

    public class Texture : Object { }

    /// <summary>
    /// A blank placeholder.
    /// </summary>
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Material() { }

        public Material(Material source)
        {
            textures = new Dictionary<string, Texture>(source.textures);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }

        public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            return textures.TryGetValue(propertyName, out texture) ? texture : null;
        }

        public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 offset;
            return offsets.TryGetValue(propertyName, out offset) ? offset : Vector2.zero;
        }
    }

    /// <summary>
    /// material is this renderer's own copy of sharedMaterial, made on first use.
    /// </summary>
    public class Renderer : Component
    {
        public Material sharedMaterial;

        [NonSerialized]
        Material own;

        public Material material
        {
            get
            {
                if (own == null)
                {
                    own = sharedMaterial == null ? new Material() : new Material(sharedMaterial);
                    sharedMaterial = own;
                }
                return own;
            }
        }
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000;

        /// <summary>
        /// The enabled camera tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(go => go.CompareTag("MainCamera") && go.activeInHierarchy)
                    .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }
    }

    public static class RenderSettings
    {
        public static Color fogColor;
        public static float fogStartDistance;
        public static float fogEndDistance;
    }

    /// <summary>
    /// Gizmos draw nothing here.
    /// </summary>
    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    /// <summary>
    /// Standard error, so that standard output is the game alone.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        /// <summary>
        /// Ends the driver's run.
        /// </summary>
        public static void Quit()
        {
            Engine.quit = true;
        }

        /// <summary>
        /// There is no browser here: it says which address it would open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }
    }

    public sealed class LocalUser
    {
        /// <summary>
        /// Signs in at once and calls back true.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }
    }

    /// <summary>
    /// The engine's local game-service platform: it keeps each board's best score and each
    /// achievement's progress, and its screens print them.
    /// </summary>
    public static class Social
    {
        static readonly SortedDictionary<string, long> scores = new SortedDictionary<string, long>();
        static readonly SortedDictionary<string, double> progress = new SortedDictionary<string, double>();

        public static LocalUser localUser { get; } = new LocalUser();

        internal static void Reset()
        {
            scores.Clear();
            progress.Clear();
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!scores.TryGetValue(board, out best) || score > best)
            {
                scores[board] = score;
            }
            callback(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Social.progress[achievementID] = progress;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Leaderboards:" + string.Concat(scores.Select(pair => " " + pair.Key + "=" + pair.Value)));
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements:" + string.Concat(progress.Select(pair => " " + pair.Key + "=" + pair.Value + "%")));
        }
    }
}
