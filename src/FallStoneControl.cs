/*
 * Moves the object from the position it had when enabled onto its parent's position once Active
 * runs, and puts it back at that start position on disable.
 */
using UnityEngine;
using System.Collections;

public class FallStoneControl : MonoBehaviour
{

    Vector3 initLoc;
    Vector3 targetLoc;

    void OnEnable()
    {
        this.initLoc = this.transform.position;
        this.targetLoc = this.transform.parent.position;
    }

    void OnDisable()
    {
        this.transform.position = initLoc;
    }

    void Active()
    {
        StartCoroutine(
            ExecuteFall()
        );
    }

    IEnumerator ExecuteFall()
    {
        float startTime = 0;
        while (startTime <= 1)
        {
            startTime += Time.deltaTime;
            // The lerp starts from the current position, and its factor grows each frame, so the
            // motion eases in and reaches targetLoc once startTime passes 1.
            transform.position = Vector3.Lerp(transform.position, targetLoc, startTime);
            yield return 1;
        }
    }


}
