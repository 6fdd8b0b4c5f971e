using UnityEngine;

/// <summary>
/// Takes one trap from the pool, puts it at a random entry of positions with that rotation and the
/// set localScale, and activates it. Recycle returns it.
/// </summary>
public class Trap10Util : MonoBehaviour {
  public Transform[] positions;
  public Vector3 localScale = Vector3.one;
  private GameObject trap;
  private int len;

  void Awake(){
    len = positions.Length;
  }

  public void Init(string _tag)
  {
    int p = UnityEngine.Random.Range(0, len);
    trap = ObjectPool.self.getObject(_tag);
    trap.transform.position = positions[p].position;
    trap.transform.rotation = positions[p].rotation;
    // Overwrites whatever scale the pooled object carried from earlier use.
    trap.transform.localScale = localScale;
    trap.SetActiveRecursively(true);
  }

  public void Recycle()
  {
    if(trap != null)
    {
        ObjectPool.self.addObject(trap);
        trap = null;
    }
  }

}
