/*
 * Spawns one pooled trap at a random configured position and rotation, and Recycle returns it to
 * the pool. The integer Random.Range excludes len, so any configured position can be chosen.
 */
using UnityEngine;

public class Trap06Util : MonoBehaviour
{

    public Transform[] positions;

    GameObject trap;
    int len;

    void Awake()
    {
        this.len = positions.Length;
    }

    public void Init(string _tag)
    {
        int ran = UnityEngine.Random.Range(0, len);
        trap = ObjectPool.self.getObject(_tag);
        trap.transform.position = positions[ran].position;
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
