/*
 * A grid cell with coordinates, a holdable flag and an untyped payload, plus click event arguments
 * that pair a mouse button number with the clicked cell.
 */
using UnityEngine;
using System;
/// <summary>
/// 格子
/// </summary>
public class E_Tile
{
    public int X;
    public int Y;
    public bool CanHold;
    public object Data;

    public E_Tile(int x, int y) { X = x; Y = y; }
    public override string ToString()
    {
        return string.Format("[X:{0}, Y:{1}, CanHold:{2}]", X, Y, CanHold);
    }
}

/// <summary>
/// 格子点击事件参数
/// </summary>
public class TileClickEventArgs : EventArgs
{
    public int MouseButton;
    public E_Tile Tile;
    public TileClickEventArgs(int mouseButton, E_Tile tile)
    {
        MouseButton = mouseButton;
        Tile = tile;
    }
}
