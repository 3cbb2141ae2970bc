/*
 * Plain payload classes passed as event data: scene switches, score and coin changes, spawned
 * block ids, role unlocks and resource-gain popup details.
 */
using UnityEngine;


public  class GetResAnimArgs
{
    public Sprite img_resIcon;
    public string resCount;
    public string tipsInfo;
}

public class SceneArgs
{
    public int SceneIndex;
}

public class ScoreArgs
{
	public int Score;
	public int HiScore;
	public int ScoreChange;
	public int CoinChanged;
	public int TotalCoins;
}

public class SpawnItemArgs
{

	public int BlockID;

}

public class UnlockArgs
{
	public bool isRandom;
	public int id;
    public bool isUnlock;
    public float fill;
    public string text;
}
