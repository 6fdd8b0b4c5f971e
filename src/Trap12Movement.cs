using UnityEngine;

/// <summary>
/// Monster that idles until something enters its trigger, then runs toward the player at one unit
/// per second while facing them. The camera's m_ifMonsterCome flag is set when the chase starts and
/// cleared on disable.
/// </summary>
public class Trap12Movement : MonoBehaviour {
    public Animation ani;
    public Transform  monster;

    private bool actived;


    void Update()
    {
      // While the player is dead, this hides the monster and clears the flag every frame.
      if (Player.self.m_playerState == PlayerState.dead) {
        monster.gameObject.SetActiveRecursively(false);
        smoothfollow.self.m_ifMonsterCome = false;
        return;
      }
      if(!actived)
      {
        return;
      }
        monster.position = Vector3.MoveTowards(monster.position, Player.self.transform.position, Time.deltaTime);
        monster.LookAt(Player.self.transform.position);
    }

    void OnEnable()
    {
        actived = false;
        ani.Play("chr_monster_idle");
    }
    // The camera shakes while the monster comes.
    void OnDisable()
    {
        smoothfollow.self.m_ifMonsterCome = false;
    }
    void OnTriggerEnter()
    {
        actived = true;
        ani.Play("chr_monster_run");
        smoothfollow.self.m_ifMonsterCome = true;
    }
}
