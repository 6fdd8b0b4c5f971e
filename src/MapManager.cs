using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Lays the streets in turn: each at the end of the side the runner took on the one before, while
/// the street behind gives its pieces back to the pool.
/// </summary>
public class MapManager : MonoBehaviour
{
    public static MapManager self;

    /// <summary>
    /// Used in turn; three let one be given back while another is laid.
    /// </summary>
    public StreetUtil[] streets;

    private bool startRoadLeft;

    void Awake()
    {
        self = this;
    }

    /// <summary>
    /// Gives every street's pieces back at once and lays the first street at the end of the start
    /// road.
    /// </summary>
    public void StartInitRoads()
    {
        StopAllCoroutines();
        foreach (StreetUtil street in this.streets)
        {
            IEnumerator recycle = street.recycleRoads();
            while (recycle.MoveNext())
            {
            }
        }
        RoadManager.self.reset();
        this.startRoadLeft = false;

        RoadUtil startRoad = Player.self.startRoad.GetComponent<RoadUtil>();
        layStreet(this.streets[0], startRoad.getNextPosition(), startRoad.getNextRotation());
    }

    /// <summary>
    /// The last character of the marker's name is the side taken.
    /// </summary>
    public void TriggerEnd(GameObject end)
    {
        StreetUtil street = end.transform.parent.GetComponent<StreetUtil>();
        if (street.IsTriggered())
        {
            return;
        }
        street.TriggerRoad(end.name[end.name.Length - 1] - '0');

        int index = System.Array.IndexOf(this.streets, street);
        if (this.startRoadLeft)
        {
            StartCoroutine(this.streets[(index + this.streets.Length - 1) % this.streets.Length].recycleRoads());
        }
        else
        {
            Player.self.startRoad.gameObject.SetActiveRecursively(false);
            this.startRoadLeft = true;
        }

        layStreet(this.streets[(index + 1) % this.streets.Length], street.GetEndLocation(), street.GetEndRotation());
    }

    void layStreet(StreetUtil street, Vector3 location, Quaternion rotation)
    {
        street.transform.rotation = rotation;
        street.transform.position = street.myRoadUtil.translateToParentPosition(location);

        List<NewRoadInfo> infos = new List<NewRoadInfo>();
        RoadManager.self.generateNextRoad(infos);
        StartCoroutine(street.createNextRoad(infos));
    }
}
