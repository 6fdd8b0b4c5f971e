/*
 * Describes one road piece for placement: m_start and m_end mark its entry and exit, so a piece
 * can be aligned to the previous exit and the next one chained from m_end. The Show methods
 * forward to the sibling ObjectUtil found in Awake, and Start adds trap recycling to
 * m_recycleObjectDelegate.
 */
using UnityEngine;

public class RoadUtil : MonoBehaviour
{
    public delegate void RecycleObjects();

    public RecycleObjects m_recycleObjectDelegate;

    public Transform m_start;
    public Transform m_end;

    ObjectUtil objUtil;

    void Awake()
    {
        this.objUtil = this.GetComponent<ObjectUtil>();
    }

    void Start()
    {
        this.m_recycleObjectDelegate += recycle;
    }

    /// <summary>
    /// 坐标转换
    /// </summary>
    public Vector3 translateToParentPosition(Vector3 v)
    {
        // Gives the root position that puts m_start on v. With m_start 5 units ahead of the root,
        // v at (0, 0, 100) gives (0, 0, 95); the offset depends on the current rotation.
        return v - this.m_start.position + this.transform.position;
    }

    public Vector3 getNextPosition()
    {
        return this.m_end.position;
    }

    public Quaternion getNextRotation()
    {
        return this.m_end.rotation;
    }

    public void ShowCoin(bool flag)
    {
        this.objUtil.ShowCoins(flag);
    }

    public void ShowSkill(bool flag)
    {
        this.objUtil.ShowSkill(flag);
    }

    public void ShowTreasure(bool flag)
    {
        this.objUtil.ShowTreasure(flag);
    }

    public void ShowTrap()
    {
        this.objUtil.ShowTrap();
    }


    void recycle()
    {
        this.objUtil.RecycleTrap();
    }


}
