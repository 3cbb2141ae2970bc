/*
 * Level data record holding a name, strings for card, background and road, a starting score, tower
 * holder points, the road as grid indices, and monster rounds.
 */
using System.IO;
using System.Collections.Generic;

/// <summary>
/// 关卡资料类型
/// </summary>
public class E_Level
{
    public string Name;                                             //名称
    public string CardImage;
    public string Background;
    public string Road;
    public int InitScore;    //初始分数
    public List<E_Point> Holders = new List<E_Point>();            //炮塔
    public List<E_Point> Path = new List<E_Point>();                //路（格子索引）
    public List<E_Round> Rounds = new List<E_Round>();              //怪物
}
