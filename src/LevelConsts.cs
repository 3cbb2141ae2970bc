/*
 * Level and map folder paths built under the application data path with backslash separators.
 */
using UnityEngine;

public static class LevelConsts
{
    public static readonly string LevelDir = Application.dataPath + "\\Game\\Res\\Levels";
    public static readonly string MapDir = Application.dataPath + "\\Game\\Res\\Maps";
}
