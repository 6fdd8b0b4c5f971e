/*
 * Moves the object along local y between -12 and 0 on a sine wave with a period of π seconds.
 */
using UnityEngine;

public class SpineTrapControl : MonoBehaviour
{
    Vector3 initLoc;

    float height = 0.5f;
    void Update()
    {
        this.transform.localPosition = Vector3.up * (Mathf.Sin(Time.time * 2) * 6 - 6);
    }

    void Active()
    { }



}
