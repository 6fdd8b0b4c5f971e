using UnityEngine;

/// <summary>
/// Places one pooled trap at every entry of positions, each shifted along its own right axis, and
/// returns them all in Recycle. Awake must size traps before Init runs.
/// </summary>
public class Trap11Util : MonoBehaviour {
  public Transform[] positions;
  public float shiftLength;
  private GameObject[] traps;
  private int len;

  void Awake(){
    len = positions.Length;
    traps = new GameObject[positions.Length];
  }

  public void Init(string _tag)
  {
    // Yields plus or minus shiftLength. The sign flips after each trap, e.g. +2, -2, +2 for
    // shiftLength 2.
    float shiftDistance = (UnityEngine.Random.Range(1, 3) * 2 - 3) * shiftLength;
    for(int i = 0; i < len; ++i)
    {
        traps[i] = ObjectPool.self.getObject(_tag);
        traps[i].transform.position = positions[i].position + positions[i].right * shiftDistance;
        traps[i].transform.rotation = positions[i].rotation;
        traps[i].SetActiveRecursively(true);

        shiftDistance = -shiftDistance;
    }
  }

  public void Recycle()
  {
    for(int i = 0; i < len; ++i)
    {
        if(traps[i] != null)
        {
            ObjectPool.self.addObject(traps[i]);
            traps[i] = null;
        }
    }
  }
}
