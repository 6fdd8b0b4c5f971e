/*
 * Places one pooled trap at each configured position, shifted sideways alternately to one side and
 * the other, and returns them to the pool on Recycle. Awake fixes the slot count from positions,
 * so it must run before Init or Recycle.
 */
using UnityEngine;

public class My_Trap15Util : MonoBehaviour
{

    public Transform[] positions;
    public float shiftLength;

    GameObject[] traps;

    int len;

    void Awake()
    {
        len = positions.Length;
        traps = new GameObject[len];
    }

    public void Init(string _tag)
    {
        // Random.Range(1, 3) yields 1 or 2, so the factor is -1 or 1 and the first trap moves
        // ±shiftLength along its right axis.
        float shiftDistance = (UnityEngine.Random.Range(1, 3) * 2 - 3) * shiftLength;

        for (int i = 0; i < len; i++)
        {
            Debug.Log(i);
            traps[i] = ObjectPool.self.getObject(_tag);
            traps[i].transform.position = positions[i].position + positions[i].right * shiftDistance;
            traps[i].transform.rotation = positions[i].rotation;
            traps[i].SetActiveRecursively(true);

            // Flipping the sign puts the next trap on the opposite side.
            shiftDistance = -shiftDistance;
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
