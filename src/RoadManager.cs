/*
 * Chooses which road pieces to spawn next and appends them as pool tags to a NewRoadInfo list.
 * generateNextRoad picks the level from the distance counter m_step, appends connector pieces when
 * the level changes or one turn piece when it stays, then getRoad appends a street pattern chosen
 * by curStreet. Every tag getter except the fixed scene_connect and entry pieces runs Settings,
 * which sets the coin, skill and treasure flags and advances m_step by 10, so the counters move
 * with each piece produced. Awake publishes the instance as the static self and resets the
 * counters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoadManager : MonoBehaviour
{
    public static RoadManager self;

    /// <summary>
    /// Distance thresholds compared with m_step: below 150 the level is 1, below 200 it is 2, and
    /// from there on the level may switch at random.
    /// </summary>
    private const int level1 = 150;
    private const int level2 = 200;
    private const int level3 = 350;
    private const int level4 = 200;

    /// <summary>
    /// Minimum distance in m_step between two random level rolls once m_step has reached level2.
    /// </summary>
    private const int ran_length = 200;

    /// <summary>
    /// Pool tags per level: one turn piece starts a batch whose level is unchanged, and the first,
    /// second and third pieces fill the street patterns in getRoad.
    /// </summary>
    public string[] turn1;
    public string[] first1;
    public string[] second1;
    public string[] third1;

    public string[] turn2;
    public string[] first2;
    public string[] second2;
    public string[] third2;

    public string[] turn3;
    public string[] first3;
    public string[] second3;
    public string[] third3;

    public string[] level1traps;
    public string[] level2traps;
    public string[] level3traps;

    /// <summary>
    /// Connector tags emitted first in a level-change batch, before the shared scene_connect piece
    /// and the entry piece of the new level.
    /// </summary>
    public string level1to2;
    public string level2to3;
    public string level3to2;

    /// <summary>
    /// m_step grows by 10 per Settings call; m_curStep holds the m_step value at the last random
    /// level roll.
    /// </summary>
    public float m_step;
    public float m_curStep;

    /// <summary>
    /// Level of the current batch and of the one before it; a difference between them is what adds
    /// connector pieces.
    /// </summary>
    public int m_curLevel;
    public int m_preLevel;

    /// <summary>
    /// coinCount counts Settings calls for the coin pattern; skillCount adds 10 per call and is
    /// zeroed when a skill is flagged.
    /// </summary>
    private int coinCount;
    private int skillCount;

    /// <summary>
    /// canPutTreasure is cleared after the first treasure, so at most one treasure is flagged
    /// between resets.
    /// </summary>
    private bool canPutTreasure;
    private bool canPutChest;

    private Vector3 m_position;
    private Quaternion m_rotation;

    /// <summary>
    /// Starts at 1 on reset and grows by one each time a batch changes level.
    /// </summary>
    [HideInInspector]
    public int levelChangeCount;

    /// <summary>
    /// curStreet is the batch index within the current level, which getRoad reduces modulo 4 or 5
    /// to pick a pattern; curSide is zeroed when level 2 is entered.
    /// </summary>
    private int curSide;
    private int curStreet;

    /// <summary>
    /// Sets the static self before resetting, so the instance is reachable through
    /// RoadManager.self.
    /// </summary>
    void Awake()
    {
        self = this;
        reset();
    }

    /// <summary>
    /// Restores the start-of-run state: level 1, zero distance and counters, and treasure allowed
    /// again; m_preLevel and curSide keep their values.
    /// </summary>
    public void reset()
    {
        coinCount = 0;
        skillCount = 0;
        canPutTreasure = true;
        canPutChest = true;

        m_step = 0;
        m_curStep = 0;
        m_curLevel = 1;
        levelChangeCount = 1;
        curStreet = 0;
    }

    /// <summary>
    /// Appends one batch to _infos and advances the counters; the list belongs to the caller and is
    /// never cleared here.
    /// </summary>
    public void generateNextRoad(List<NewRoadInfo> _infos)
    {
        // Remember the level before this batch so that a change can be detected below.
        m_preLevel = m_curLevel;

        // Example: m_step 120 gives level 1 and 170 gives level 2. At 200 the first roll happens
        // at once because m_curStep is still 0, and later rolls come only after another 200 units.
        if (m_step < level1)
        {
            m_curLevel = 1;
        }
        else if (m_step < level2)
        {
            m_curLevel = 2;
        }
        else if (m_step - m_curStep >= ran_length)
        {
            m_curStep = m_step;
            // A 50% roll flips between levels 1 and 2; this method never assigns level 3, and a
            // level-3 batch keeps its level.
            switch (m_curLevel)
            {
                case 1:
                    if (UnityEngine.Random.Range(0, 100) < 50)
                    {
                        m_curLevel = 2;
                    }
                    break;
                case 2:
                    if (UnityEngine.Random.Range(0, 100) < 50)
                    {
                        m_curLevel = 1;
                    }
                    break;
                default:
                    break;
            }
        }

        // On a change, curStreet restarts at 0 so the new level begins with its first pattern;
        // otherwise the street index moves on by one.
        if (m_preLevel != m_curLevel)
        {
            if (m_curLevel == 2)
            {
                this.curSide = 0;
            }

            this.levelChangeCount++;
            this.curStreet = 0;
        }
        else
        {
            curStreet++;
        }

        // A level change adds the connector, then scene_connect, then the entry piece of the new
        // level; an unchanged level adds one random turn piece.
        switch (m_curLevel)
        {
            case 1:
                switch (m_preLevel)
                {
                    case 2:
                        _infos.Add(get2connect());
                        _infos.Add(getConnect());
                        _infos.Add(getTo1());
                        break;
                    case 3:
                        _infos.Add(get3connect());
                        _infos.Add(getConnect());
                        _infos.Add(getTo1());
                        break;
                    default:
                        _infos.Add(getTurn1());
                        break;
                }
                break;
            case 2:
                switch (m_preLevel)
                {
                    case 1:
                        _infos.Add(get1connect());
                        _infos.Add(getConnect());
                        _infos.Add(getTo2());
                        break;
                    case 3:
                        _infos.Add(get1connect());
                        _infos.Add(getConnect());
                        _infos.Add(getTo2());
                        break;
                    default:
                        _infos.Add(getTurn2());
                        break;
                }
                break;
            case 3:
                switch (m_preLevel)
                {
                    case 2:
                        _infos.Add(get2connect());
                        _infos.Add(getConnect());
                        _infos.Add(getTo3());
                        break;
                    case 1:
                        _infos.Add(get1connect());
                        _infos.Add(getConnect());
                        _infos.Add(getTo3());
                        break;
                    default:
                        _infos.Add(getTurn3());
                        break;
                }
                break;
        }
        // The street pattern goes after the turn or connector pieces, in the same list.
        getRoad(_infos);
    }

    /// <summary>
    /// Appends the pattern for curStreet: levels 1 and 2 cycle through four patterns and level 3
    /// through five. Example: level 1 with curStreet 6 takes case 2 and adds a second piece and
    /// then a third piece.
    /// </summary>
    public void getRoad(List<NewRoadInfo> _infos)
    {
        switch (m_curLevel)
        {
            case 1:
                switch (curStreet % 4)
                {
                    case 0:
                        _infos.Add(getFirst1());
                        _infos.Add(getSecond1());
                        _infos.Add(getSecond1());
                        break;
                    case 1:
                        _infos.Add(getSecond1());
                        break;
                    case 2:
                        _infos.Add(getSecond1());
                        _infos.Add(getThird1());
                        break;
                    case 3:
                        _infos.Add(getSecond1());
                        _infos.Add(getSecond1());
                        _infos.Add(getThird1());
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                switch (curStreet % 4)
                {
                    case 0:
                        _infos.Add(getFirst2());
                        _infos.Add(getSecond2());
                        _infos.Add(getSecond2());
                        break;
                    case 1:
                        _infos.Add(getSecond2());
                        _infos.Add(getFirst2());
                        _infos.Add(getSecond2());
                        break;
                    case 2:
                        _infos.Add(getThird2());
                        _infos.Add(getSecond2());
                        _infos.Add(getSecond2());
                        break;
                    case 3:
                        _infos.Add(getFirst2());
                        _infos.Add(getSecond2());
                        break;
                    default:
                        break;
                }
                break;
            case 3:
                switch (curStreet % 5)
                {
                    case 0:
                        _infos.Add(getFirst3());
                        _infos.Add(getSecond3());
                        break;
                    case 1:
                        _infos.Add(getSecond3());
                        _infos.Add(getThird3());
                        _infos.Add(getFirst3());
                        break;
                    case 2:
                        _infos.Add(getSecond3());
                        _infos.Add(getSecond3());
                        break;
                    case 3:
                        _infos.Add(getThird3());
                        break;
                    case 4:
                        _infos.Add(getSecond3());
                        break;
                    default:
                        break;
                }
                break;
        }
    }

    NewRoadInfo getTurn1()
    {
        // The integer Random.Range excludes its upper bound, so any index of turn1 can come out;
        // an empty array makes the index access throw.
        int ran = UnityEngine.Random.Range(0, turn1.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = turn1[ran];

        Settings(nri);
        return nri;
    }

    NewRoadInfo getFirst1()
    {
        int ran = UnityEngine.Random.Range(0, first1.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = first1[ran];
        Settings(nri);
        return nri;
    }

    NewRoadInfo getSecond1()
    {
        int ran = UnityEngine.Random.Range(0, second1.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = second1[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getThird1()
    {
        int ran = UnityEngine.Random.Range(0, third1.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = third1[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getTurn2()
    {
        int ran = UnityEngine.Random.Range(0, turn2.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = turn2[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getFirst2()
    {
        int ran = UnityEngine.Random.Range(0, first2.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = first2[ran];

        Settings(nri);

        return nri;
    }


    NewRoadInfo getSecond2()
    {
        int ran = UnityEngine.Random.Range(0, second2.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = second2[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getThird2()
    {
        int ran = UnityEngine.Random.Range(0, third2.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = third2[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getTurn3()
    {
        int ran = UnityEngine.Random.Range(0, turn3.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = turn3[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getFirst3()
    {
        int ran = UnityEngine.Random.Range(0, first3.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = first3[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getSecond3()
    {
        int ran = UnityEngine.Random.Range(0, second3.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = second3[ran];

        Settings(nri);

        return nri;
    }

    NewRoadInfo getThird3()
    {
        int ran = UnityEngine.Random.Range(0, third3.Length);
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = third3[ran];

        Settings(nri);

        return nri;
    }

    /// <summary>
    /// The connector pieces still go through Settings, so they count toward m_step and may carry
    /// coins or items.
    /// </summary>
    NewRoadInfo get1connect()
    {
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = this.level1to2;
        Settings(nri);
        return nri;
    }

    NewRoadInfo get2connect()
    {
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = level2to3;

        Settings(nri);
        return nri;
    }

    NewRoadInfo get3connect()
    {
        NewRoadInfo nri = new NewRoadInfo();
        nri.Tag = level3to2;

        Settings(nri);
        return nri;
    }

    /// <summary>
    /// The fixed scene_connect and entry pieces skip Settings, so they leave m_step and the
    /// counters unchanged and keep the flags NewRoadInfo starts with.
    /// </summary>
    NewRoadInfo getConnect()
    {
        return new NewRoadInfo()
        {
            Tag = "scene_connect"
        };
    }

    NewRoadInfo getTo1()
    {
        return new NewRoadInfo()
        {
            Tag = "forest_river"
        };
    }

    NewRoadInfo getTo2()
    {
        return new NewRoadInfo()
        {
            Tag = "shanlu_little_01"
        };
    }

    NewRoadInfo getTo3()
    {
        return new NewRoadInfo()
        {
            Tag = "scene_to3"
        };
    }


    /// <summary>
    /// Sets the item flags of one piece first and advances the counters afterwards, so each check
    /// sees the values from before this piece.
    /// </summary>
    void Settings(NewRoadInfo nri)
    {
        // skillCount is checked before it grows by 10, so the first skill appears on the 26th
        // piece after a reset and then on every 25th, because the zero set here becomes 10 below.
        if (skillCount >= 250)
        {
            nri.ShowSkill = true;
            skillCount = 0;
        }

        // coinCount % 8 > 5 holds for counts 6 and 7, so two pieces in every eight carry coins.
        if (coinCount % 8 > 5)
        {
            nri.ShowCoin = true;
        }

        // This matches when m_step is 500, 1000 and so on. A 50% roll there flags the single
        // allowed treasure and drops the skill flag, whose skillCount was already zeroed above.
        if (canPutTreasure && m_step % 500 == 0 && m_step != 0 && UnityEngine.Random.Range(0, 100) < 50)
        {
            canPutTreasure = false;
            nri.ShowTreasure = true;
            nri.ShowSkill = false;
        }

        m_step += 10;
        skillCount += 10;

        coinCount++;
    }


}
