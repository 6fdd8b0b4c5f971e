using UnityEngine;

/// <summary>
/// Places one pooled trap at a random entry of positions. Half the time it becomes a high trap: its
/// trigger's flag is set and it is lifted 5 units.
/// </summary>
public class Trap08Util : MonoBehaviour {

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
    //位置
    trap.transform.position = positions[p].position;

    //是否是高空撞
    if(UnityEngine.Random.Range(0, 100) < 50)
    {
        // The true argument includes inactive children in the search. The flag and the lift apply
        // only when a trigger is found.
        var trigger = trap.GetComponentInChildren<Trap08Trigger>(true);
        if(trigger != null)
        {
            trigger.SetHigh(true);
            trap.transform.position += Vector3.up * 5;
        }
    }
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
