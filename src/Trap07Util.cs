/*
 * Places one pooled trap on each configured position with its rotation and returns them all on
 * Recycle. Awake fixes the count and slot array from positions; Recycle skips empty slots and
 * nulls each one, so a second call does nothing.
 */
using UnityEngine;


public class Trap07Util : MonoBehaviour
{

    public Transform[] positions;

    GameObject[] traps;
    int len;

    void Awake()
    {
        this.len = positions.Length;
        this.traps = new GameObject[positions.Length];
    }

    public void Init(string _tag)
    {
        for (int i = 0; i < len; i++)
        {
            traps[i] = ObjectPool.self.getObject(_tag);
            traps[i].transform.position = positions[i].position;
            traps[i].transform.rotation = positions[i].rotation;
            traps[i].SetActiveRecursively(true);
        }
    }

    public void Recycle()
    {
        for (int i = 0; i < len; i++)
        {
            if (traps[i] != null)
            {
                ObjectPool.self.addObject(traps[i]);
                traps[i] = null;
            }
        }
    }


}
