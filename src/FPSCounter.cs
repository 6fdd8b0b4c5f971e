/*
 * Measures frames per second in an endless coroutine and writes the text into the static fps
 * field, which all instances share.
 */
using UnityEngine;
using System.Collections;

public class FPSCounter : MonoBehaviour
{
    public static string fps;

    public int FramesPerSec { get; protected set; }
    public float frequency = 0.5f;

    private void Start()
    {
        fps = string.Empty;
        StartCoroutine(FPS());
    }

    private IEnumerator FPS()
    {
        for (;;)
        {
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;

            yield return new WaitForSeconds(frequency);
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            // Frames are counted over real elapsed time: 30 frames in 0.5 s gives 60.
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);

            fps = FramesPerSec.ToString() + " fps";
        }
    }
}
