// Replaces NGUI, the UI library for the engine, with the members the game's scripts use: labels,
// sprites, button messages, a grid, the scale tween and a random helper.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    /// <summary>
    /// Would size the sprite to its atlas, which does not exist here.
    /// </summary>
    public void MakePixelPerfect() { }
}

/// <summary>
/// A click sends functionName, as it stands at that moment, to the target (this object if none).
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
    public GameObject target;
    public string functionName;

    void OnClick()
    {
        (target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public class UIGrid : MonoBehaviour { }

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut
    }

    public Method method = Method.Linear;
    public float duration = 1;

    float elapsed;

    protected void Restart()
    {
        elapsed = 0;
        enabled = true;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
        switch (method)
        {
            case Method.EaseIn:
                t = t * t;
                break;
            case Method.EaseOut:
                t = 1 - (1 - t) * (1 - t);
                break;
            case Method.EaseInOut:
                t = t * t * (3 - 2 * t);
                break;
        }
        Sample(t);
        if (elapsed >= duration)
        {
            enabled = false;
        }
    }

    protected abstract void Sample(float factor);
}

/// <summary>
/// Scales its object from the scale it had when begun to the given one.
/// </summary>
public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localScale = from + (to - from) * factor;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null)
        {
            tween = go.AddComponent<TweenScale>();
        }
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.Restart();
        return tween;
    }
}

public static class NGUITools
{
    /// <summary>
    /// Both ends included.
    /// </summary>
    public static int RandomRange(int min, int max)
    {
        return Random.Range(min, max + 1);
    }
}
