using UnityEngine;

/// <summary>
/// Shows a road piece's coins, skill pickups and treasure, and fills its trap places with traps of
/// the current stage.
/// </summary>
public class ObjectUtil : MonoBehaviour
{
    public GameObject coins;
    public GameObject[] skills;
    public GameObject treasure;

    /// <summary>
    /// Objects holding a Trap*Util or My_Trap*Util; they share no type, so they get messages.
    /// </summary>
    public GameObject[] trapPlaces;

    private Vector3[] coinPositions;

    void Awake()
    {
        if (this.coins != null)
        {
            this.coinPositions = new Vector3[this.coins.transform.GetChildCount()];
            for (int i = 0; i < this.coinPositions.Length; i++)
            {
                this.coinPositions[i] = this.coins.transform.GetChild(i).localPosition;
            }
        }
    }

    /// <summary>
    /// Showing brings back every coin, also those collected or drawn away by the magnet.
    /// </summary>
    public void ShowCoins(bool flag)
    {
        if (this.coins == null)
        {
            return;
        }
        for (int i = 0; i < this.coinPositions.Length; i++)
        {
            this.coins.transform.GetChild(i).localPosition = this.coinPositions[i];
        }
        this.coins.SetActiveRecursively(flag);
    }

    /// <summary>
    /// Shows one skill pickup picked at random, or hides them all.
    /// </summary>
    public void ShowSkill(bool flag)
    {
        if (this.skills == null || this.skills.Length == 0)
        {
            return;
        }
        foreach (GameObject skill in this.skills)
        {
            skill.SetActiveRecursively(false);
        }
        if (flag)
        {
            this.skills[UnityEngine.Random.Range(0, this.skills.Length)].SetActiveRecursively(true);
        }
    }

    public void ShowTreasure(bool flag)
    {
        if (this.treasure != null)
        {
            this.treasure.SetActiveRecursively(flag);
        }
    }

    /// <summary>
    /// Each trap place gets a trap tag picked at random from the current stage's list.
    /// </summary>
    public void ShowTrap()
    {
        string[] traps;
        switch (RoadManager.self.m_curLevel)
        {
            case 1:
                traps = RoadManager.self.level1traps;
                break;
            case 2:
                traps = RoadManager.self.level2traps;
                break;
            default:
                traps = RoadManager.self.level3traps;
                break;
        }
        if (this.trapPlaces == null || traps == null || traps.Length == 0)
        {
            return;
        }
        foreach (GameObject place in this.trapPlaces)
        {
            place.SendMessage("Init", traps[UnityEngine.Random.Range(0, traps.Length)]);
        }
    }

    /// <summary>
    /// The traps go back to the pool with their piece.
    /// </summary>
    public void RecycleTrap()
    {
        if (this.trapPlaces == null)
        {
            return;
        }
        foreach (GameObject place in this.trapPlaces)
        {
            place.SendMessage("Recycle");
        }
    }
}
