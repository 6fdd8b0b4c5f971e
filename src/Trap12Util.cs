using UnityEngine;

/// <summary>
/// Places one pooled monster trap at a random entry of positions, since Range(0, len) never returns
/// len. Recycle returns it to the pool.
/// </summary>
public class Trap12Util : MonoBehaviour {
  public Transform[] positions;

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
