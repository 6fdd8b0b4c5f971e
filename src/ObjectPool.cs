using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Hands out copies of the prefabs by tag and keeps what is given back for reuse. An object goes
/// back under its own tag, which a copy shares with its prefab.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool self;

    public GameObject[] prefabs;

    private Dictionary<string, GameObject> prefabByTag;
    private Dictionary<string, Stack<GameObject>> pool;

    void Awake()
    {
        self = this;
        this.prefabByTag = new Dictionary<string, GameObject>();
        this.pool = new Dictionary<string, Stack<GameObject>>();
        foreach (GameObject prefab in prefabs)
        {
            this.prefabByTag[prefab.tag] = prefab;
        }
    }

    /// <summary>
    /// The object is handed out active, so its children can be looked up at once; a trap's parts
    /// wake when the trap place activates it where it goes.
    /// </summary>
    public GameObject getObject(string _tag)
    {
        Stack<GameObject> free;
        GameObject go;
        if (this.pool.TryGetValue(_tag, out free) && free.Count > 0)
        {
            go = free.Pop();
        }
        else
        {
            go = Instantiate(this.prefabByTag[_tag]);
        }
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// A road piece first gives back what it holds, through its recycle delegate, and keeps its
    /// parts as they are; anything else is put away whole. What is already put away stays so.
    /// </summary>
    public void addObject(GameObject go)
    {
        if (!go.activeSelf)
        {
            return;
        }
        RoadUtil roadUtil = go.GetComponent<RoadUtil>();
        if (roadUtil == null)
        {
            go.SetActiveRecursively(false);
        }
        else
        {
            if (roadUtil.m_recycleObjectDelegate != null)
            {
                roadUtil.m_recycleObjectDelegate();
            }
            go.SetActive(false);
        }

        Stack<GameObject> free;
        if (!this.pool.TryGetValue(go.tag, out free))
        {
            free = new Stack<GameObject>();
            this.pool[go.tag] = free;
        }
        free.Push(go);
    }
}
