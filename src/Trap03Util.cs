/*
 * Takes one pooled trap on Init and from then on moves it each frame along the controller's path,
 * from 0 to 1 and back every 10 seconds at speed 0.2; Recycle returns it and stops the motion.
 */
using UnityEngine;

public class Trap03Util : MonoBehaviour
{

    public SplineController controller;

    GameObject trap;

    float speed = 0.2f;

    public void Init(string _tag)
    {
        trap = ObjectPool.self.getObject(_tag);
        trap.SetActiveRecursively(true);
        controller.Setup();
    }

    void Update()
    {
        if (trap == null)
        {
            return;
        }
        trap.transform.position = controller.getPoint(Mathf.PingPong(Time.time * speed, 1));
    }

    public void Recycle()
    {
        if (trap != null)
        {
            ObjectPool.self.addObject(trap);
            trap = null;
        }
    }

}
