/// <summary>
/// One road piece of a street, as RoadManager decides it: its pool tag and what it shows.
/// </summary>
public class NewRoadInfo
{
    public string Tag;
    public bool ShowCoin;
    public bool ShowSkill;
    public bool ShowTreasure;
}
