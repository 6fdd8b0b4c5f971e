/*
 * Spins the object about its local x axis by deltaTime times 10 each frame; Active does nothing.
 */
using UnityEngine;

public class SawControl : MonoBehaviour
{
    private bool actived = true;
    private Vector3 axis = new Vector3(1, 0, 0);
    void Update()
    {
        if (actived)
        {
            this.transform.RotateAroundLocal(axis, Time.deltaTime * 10);
        }
    }

    void Active()
    { }

}
