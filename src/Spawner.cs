/*
 * Turns each E_SpawnBlock event into a pooled block: the SpawnItemArgs BlockID picks the pool key,
 * and the spawned object is put under m_itemMgr and has its Block component initialized.
 */
using UnityEngine;

public class Spawner : View 
{
    public Transform m_itemMgr;                //其它物体管理器
    public override string Name
    {
        get 
        {
            return Consts.V_Spawner;
        }
    }

    public void SpawnBlock(int id)
    {
        // Pool keys are "Block" plus the ID, so ID 3 spawns from "Block3".
        string Name = "Block" + id;
        GameObject go = Singleton<Game>.Instance.ObjectPool.Spawn(Name);
        go.transform.SetParent(m_itemMgr);
        Block m_item = go.GetComponent<Block>();
        m_item.Init();
        Debug.Log("产生了一个物体,类型是:"+id);
    }

    public override void RegisterEvents()
    {
        AttentionEvents.Add(Consts.E_SpawnBlock);
    }

    public override void HandleEvent(string eventName, object data)
    {
        switch (eventName)
        {
            case Consts.E_SpawnBlock:
                SpawnItemArgs arg = (SpawnItemArgs)data;
                SpawnBlock(arg.BlockID);
                break;
        }
    }
}
