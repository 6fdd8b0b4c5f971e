/*
 * Spawns one pooled trap at a random configured position, and half the time makes it a high trap
 * raised 5 units when it has a Trap01Trigger; Recycle returns it.
 */
using UnityEngine;

public class Trap01Util : MonoBehaviour
{

    public Transform[] positions;

    GameObject trap;
    int len;

    void Awake()
    {
        this.len = this.positions.Length;
    }

    public void Init(string _tag)
    {
        // The integer Random.Range excludes len, so any index from 0 to len - 1 can come out.
        int ran = UnityEngine.Random.Range(0, len);
        trap = ObjectPool.self.getObject(_tag);
        trap.transform.position = positions[ran].position;

        if (UnityEngine.Random.Range(0, 100) < 50)
        {
            // Passing true finds the trigger while the trap is still inactive.
            Trap01Trigger t = trap.GetComponentInChildren<Trap01Trigger>(true);
            if (t != null)
            {
                t.SetHigh(true);
                trap.transform.position += Vector3.up * 5;
            }
        }

        trap.transform.rotation = positions[ran].rotation;
        trap.SetActiveRecursively(true);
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
