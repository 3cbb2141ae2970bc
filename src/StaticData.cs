/*
 * On Awake, this singleton initializes DataTools and builds player entries keyed by id. Indices 1
 * to length are read and index 0 is skipped. Indices below length become regular entries. Index
 * length becomes a separate lock entry with id -1. For example, with length 4, rows 1 to 3 are
 * players and row 4 is the lock.
 */
using System.Collections.Generic;
using UnityEngine;

public class StaticData : Singleton<StaticData>
{
    private PlayerInfo m_playerLock;
    private Dictionary<int, PlayerInfo> m_playerInfo = new Dictionary<int, PlayerInfo>();
    protected override void Awake()
    {
        base.Awake();
        DataTools.Init();
        InitPlayerInfo();
    }
    private void InitPlayerInfo()
    {
        int length = DataTools.GetPlayerListLength();
        for (int i = 0; i <= length; i++)
        {
            if (i == 0)
                continue;
            if (i == length)
            {
                m_playerLock = new PlayerInfo()
                {
                    id = -1,
                    name = DataTools.GetPlayerName(i)
                };
            }
            else
            {
                int _id = DataTools.GetPlayerID(i);
                string _name = DataTools.GetPlayerName(i);
                // Add throws if two rows give the same id.
                m_playerInfo.Add(_id, new PlayerInfo() {id = _id, name = _name});
            }
        }
        Debug.Log(length + " PlayerInfo Loaded");
    }


    public PlayerInfo GetPlayerLock()
    {
        return m_playerLock;
    }

    public Dictionary<int, PlayerInfo> PlayerInfo
    {
        get { return m_playerInfo; }
    }
}
