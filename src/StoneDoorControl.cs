/*
 * Slides the object out from its parent's origin along its right axis, up to 35 units and back,
 * with a period of π seconds; each enable restarts it from the parent.
 */
using UnityEngine;

public class StoneDoorControl : MonoBehaviour
{

    Vector3 initLoc;

    float startTime;

    void OnEnable()
    {
        this.transform.localPosition = Vector3.zero;
        initLoc = this.transform.position;
        startTime = 0;
    }

    void Update()
    {
        startTime += Time.deltaTime;
        transform.position = initLoc + transform.right * Mathf.Abs((Mathf.Sin(startTime) * 35));
    }
}
