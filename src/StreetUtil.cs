/*
 * Builds and tracks the road pieces of a street with up to two sides. createNextRoad runs as a
 * coroutine: it takes pooled pieces by tag, chains each one onto the previous piece's exit
 * starting from side1, repeats this from side2 when it is set, and places one piece per frame.
 * TriggerRoad chooses which side's list the end queries read. recycleRoads clears that choice and
 * returns every piece to the pool, also one per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StreetUtil : MonoBehaviour {
    public RoadUtil myRoadUtil;
    public Transform side1;
    public Transform side2;

    private RoadUtil curRoadUtil;

    private List<GameObject> roads1;
    private List<GameObject> roads2;

    private List<GameObject> curRoads;

    void Awake()
    {
        roads1 = new List<GameObject>();
        roads2 = new List<GameObject>();
    }

    /// <summary>
    /// TriggerRoad must be called first: curRoads is null before that and after recycleRoads, and
    /// an empty list has no last piece.
    /// </summary>
    public Vector3 GetEndLocation()
    {
        int index = this.curRoads.Count - 1;
        return this.curRoads[index].GetComponent<RoadUtil>().getNextPosition();
    }

    public Quaternion GetEndRotation()
    {
        int index = this.curRoads.Count - 1;
        return this.curRoads[index].GetComponent<RoadUtil>().getNextRotation();
    }

    public IEnumerator createNextRoad(List<NewRoadInfo> _infos)
    {
        yield return 1;

        Vector3 _loc = this.side1.position;
        Quaternion _rot = this.side1.rotation;

        GameObject go;

        foreach (NewRoadInfo nri in _infos)
        {
            go = ObjectPool.self.getObject(nri.Tag);

            curRoadUtil = go.GetComponent<RoadUtil>();
            // Rotation is set before translateToParentPosition because that call measures
            // m_start's offset with the piece's current rotation.
            go.transform.rotation = _rot;
            go.transform.position = curRoadUtil.translateToParentPosition(_loc);

            // The exit of this piece, read after it has been moved, becomes the entry of the next
            // piece.
            _loc = curRoadUtil.getNextPosition();
            _rot = curRoadUtil.getNextRotation();

            go.SetActive(true);

            curRoadUtil.ShowCoin(nri.ShowCoin);
            curRoadUtil.ShowSkill(nri.ShowSkill);
            curRoadUtil.ShowTreasure(nri.ShowTreasure);
            curRoadUtil.ShowTrap();

            roads1.Add(go);

            yield return 1;
        }

        // The second side repeats the same tag list, so both sides get matching pieces, each with
        // its own pool objects.
        if (this.side2 != null)
        {
            _loc = this.side2.position;
            _rot = this.side2.rotation;

            foreach (NewRoadInfo nri in _infos)
            {
                go = ObjectPool.self.getObject(nri.Tag);

                curRoadUtil = go.GetComponent<RoadUtil>();
                go.transform.rotation = _rot;
                go.transform.position = curRoadUtil.translateToParentPosition(_loc);

                _loc = curRoadUtil.getNextPosition();
                _rot = curRoadUtil.getNextRotation();

                go.SetActive(true);

                curRoadUtil.ShowCoin(nri.ShowCoin);
                curRoadUtil.ShowSkill(nri.ShowSkill);
                curRoadUtil.ShowTreasure(nri.ShowTreasure);
                curRoadUtil.ShowTrap();

                roads2.Add(go);

                yield return 1;
            }
        }
    }

    /// <summary>
    /// Any index other than 1 selects side 2.
    /// </summary>
    public void TriggerRoad(int _index)
    {
        if (_index == 1)
        {
            this.curRoads = this.roads1;
        }
        else
        {
            this.curRoads = this.roads2;
        }

    }

    /// <summary>
    /// True from TriggerRoad until recycleRoads starts.
    /// </summary>
    public bool IsTriggered()
    {
        return this.curRoads != null;
    }

    public IEnumerator recycleRoads()
    {
        // Cleared first, so IsTriggered turns false at once while the pieces are still being
        // returned over the following frames.
        this.curRoads = null;

        foreach (GameObject go in roads1)
        {
            ObjectPool.self.addObject(go);
            yield return 1;
        }
        roads1.Clear();

        foreach (GameObject go in roads2)
        {
            ObjectPool.self.addObject(go);
            yield return 1;
        }

        roads2.Clear();

        yield return 0;
    }
}
