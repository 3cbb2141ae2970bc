using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out copies of the prefabs by name and takes them back for reuse.
/// </summary>
public class ObjectPool : Singleton<ObjectPool>
{
    public GameObject[] prefabs;

    private Dictionary<string, List<GameObject>> m_idle = new Dictionary<string, List<GameObject>>();
    private Dictionary<GameObject, string> m_spawned = new Dictionary<GameObject, string>();

    /// <summary>
    /// An idle object of that name if there is one, else a new copy of the prefab of that name.
    /// </summary>
    public GameObject Spawn(string name)
    {
        GameObject go;
        List<GameObject> idle;
        if (m_idle.TryGetValue(name, out idle) && idle.Count > 0)
        {
            go = idle[idle.Count - 1];
            idle.RemoveAt(idle.Count - 1);
        }
        else
        {
            go = Instantiate(System.Array.Find(prefabs, p => p.name == name));
        }
        m_spawned[go] = name;
        go.SetActive(true);
        foreach (var reusable in go.GetComponents<IReusable>())
        {
            reusable.OnSpawn();
        }
        return go;
    }

    /// <summary>
    /// Takes an object back: it is deactivated and kept under the pool for the next Spawn.
    /// </summary>
    public void Unspawn(GameObject go)
    {
        string name;
        if (!m_spawned.TryGetValue(go, out name))
        {
            return;
        }
        m_spawned.Remove(go);
        foreach (var reusable in go.GetComponents<IReusable>())
        {
            reusable.OnUnspawn();
        }
        go.SetActive(false);
        go.transform.SetParent(transform);
        if (!m_idle.ContainsKey(name))
        {
            m_idle[name] = new List<GameObject>();
        }
        m_idle[name].Add(go);
    }

    public void UnspawnAll()
    {
        foreach (var go in new List<GameObject>(m_spawned.Keys))
        {
            Unspawn(go);
        }
    }
}
