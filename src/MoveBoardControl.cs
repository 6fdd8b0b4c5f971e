using UnityEngine;

/// <summary>
/// Slides the object from start to end after Active is called. It is reset to start on each enable.
/// </summary>
public class MoveBoardControl : MonoBehaviour
{
    public Transform start;
    public Transform end;

    private bool actived = false;
    private float startTime;

    void OnEnable()
    {
        this.transform.position = start.position;
        this.actived = false;
    }

    void Update()
    {
        if (!actived || Time.timeScale == 0)
        {
            return;
        }

        // Dividing by timeScale keeps the speed unchanged under slow motion; the lerp takes about
        // 3.3 seconds (1 / 0.3).
        startTime += Time.deltaTime / Time.timeScale * 0.3f;

        this.transform.position = Vector3.Lerp(start.position, end.position, startTime);
    }

    void Active()
    {
        this.actived = true;
        this.startTime = 0;
    }
}
