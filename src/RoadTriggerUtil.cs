/*
 * Turns its collider back on whenever enabled, and on trigger entry moves the object named My_Last
 * to this transform's position and rotation.
 */
using UnityEngine;

public class RoadTriggerUtil : MonoBehaviour
{

    void OnEnable()
    {
        this.collider.enabled = true;
    }

    void OnTriggerEnter()
    {
        GameObject last = GameObject.Find("My_Last");
        last.transform.position = this.transform.position;
        last.transform.rotation = this.transform.rotation;
    }
}
