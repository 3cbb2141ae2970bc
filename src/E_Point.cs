/// <summary>
/// 二维坐标
/// </summary>
public class E_Point
{
    public int X;
    public int Y;
    /// <summary>
    /// No Equals override, so two points with the same X and Y are still different objects when
    /// compared.
    /// </summary>
    public E_Point(int x, int y) { X = x; Y = y; }
}
