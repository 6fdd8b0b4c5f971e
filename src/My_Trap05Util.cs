/*
 * Spawns one pooled trap per position, pushed sideways by shiftLength, and later returns all of
 * them to the pool in Recycle. The traps array is sized in Awake to match positions.
 */
using UnityEngine;

public class My_Trap05Util : MonoBehaviour
{
    public Transform[] positions;
    public float shiftLength;
    private GameObject[] traps;
    private int len;

    void Awake()
    {
        len = positions.Length;
        traps = new GameObject[len];
        
    }

    public void Init(string _tag)
    {
        // The random factor is 1*2-3 = -1 or 2*2-3 = 1. The sign then alternates per trap, so
        // neighbouring traps sit on opposite sides.
        float shiftDistance = (UnityEngine.Random.Range(1, 3) * 2 - 3) * shiftLength;
        for (int i = 0; i < len; ++i)
        {
            Debug.Log(i);
            traps[i] = ObjectPool.self.getObject(_tag);
            traps[i].transform.position = positions[i].position + positions[i].right * shiftDistance;
            traps[i].transform.rotation = positions[i].rotation;
            traps[i].SetActiveRecursively(true);

            shiftDistance = -shiftDistance;
        }
    }

    public void Recycle()
    {
        for (int i = 0; i < len; ++i)
        {
            if (traps[i] != null)
            {
                ObjectPool.self.addObject(traps[i]);
                traps[i] = null;
            }
        }
    }
}
