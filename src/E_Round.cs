/// <summary>
/// 激活一个怪物组的信息
/// </summary>
public class E_Round
{
    public int MonsterID;    //怪物ID
    public int Count;        //数量

    /// <summary>
    /// One round brings in Count monsters of type MonsterID.
    /// </summary>
    public E_Round(int id, int count) { MonsterID = id; Count = count; }
}
