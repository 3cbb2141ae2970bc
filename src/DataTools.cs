/*
 * Loads comma-separated tables from Resources into nested dictionaries and reads player rows from
 * them. Init loads the "PlayerInfo" table into the shared static dataPlayerInfo, but only when it
 * is still null. ReleaseData sets it back to null, so the Get methods work only between those two
 * calls. Each row is stored under the text of its first field, and each field in the row is stored
 * under its header column name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataTools
{
    /// <summary>
    /// The outer key is a row's first field and the inner key is a header name; this stays null
    /// until Init runs.
    /// </summary>
    public static Dictionary<string, Dictionary<string, string>> dataPlayerInfo = null;
    const string path = "Assets/Game/Resources/Data/";

    public DataTools() { }

    public static void Init()
    {
        if (dataPlayerInfo == null)
        {
            dataPlayerInfo = LoadData(path, "PlayerInfo");
        }
    }

    public static void ReleaseData()
    {
        dataPlayerInfo = null;
    }

    //读取数据
    public static Dictionary<string, Dictionary<string, string>> LoadData(string sPath, string sName)
    {
        Dictionary<string, Dictionary<string, string>> DicRow = new Dictionary<string, Dictionary<string, string>>();
        string text = string.Empty;
        TextAsset txt = (TextAsset)Resources.Load("Data/" + sName, typeof(TextAsset));
        text = txt.ToString();
        string[] lines = text.Split('\n');
        string sLine;
        string[] Row = null;
        Dictionary<string, string> colDic = null;

            //读取数据（首行为行首标志）
            for (int j = 0; j < lines.Length; j++)
            {
            sLine = lines[j];

            //读取一行数据,去除空白行
            if ((sLine == null || sLine == string.Empty))
                continue;

            if (sLine.Length < 3)   //删除空元素，一行不可能小于3位（既是参数名，又是参数值，"，"），因为最后有个回车符,剔除空元素
            {
                continue;
            }

            //解析数据：
            //1.保存行首标志
            //2.保存该行数据

            //1.保存行首标志
            if (j == 0)
                {
                    // Only line index 0 is read as the header, and its comma-separated names
                    // become the inner keys for every later row.
                    int NameCount = sLine.Split(',').Length;
                    Row = new string[NameCount];

                   #region
                    for (int i = 0; i < NameCount; i++)
                    {
                        Row[i] = sLine.Split(',')[i];   //保存每行的数据标识
                    }
                    #endregion
                }

            //2.保存行标志，保存数据
            else if (j >= 1)
                {
                    int DataCount = sLine.Split(',').Length;
                    //每次都是新的字典
                    colDic = new Dictionary<string, string>();
                    for (int i = 0; i < DataCount; i++)
                    {
                        // Field i is keyed by header name i, e.g. header "ID,Name" and row "3,Kai"
                        // give {"ID":"3","Name":"Kai"}. A row with more fields than the header
                        // throws IndexOutOfRangeException. Lines are split only on '\n', so a
                        // trailing '\r' stays in the last field.
                        colDic.Add(Row[i], sLine.Split(',')[i]);
                    }
                    // Dictionary.Add throws ArgumentException if two rows share the same first
                    // field.
                    DicRow.Add(sLine.Split(',')[0], colDic); //字典数据添加
                }
            }

        Debug.Log("dRow:" + DicRow.Count);
        return DicRow;
    }


    public static int GetPlayerListLength()
    {
        return dataPlayerInfo.Count;
    }

    public static int GetPlayerID(int index)
    {
        // The index is turned into text and matched against the first-column key, not used as a
        // position, so index 3 reads the row whose first field is "3".
        return int.Parse(dataPlayerInfo[index.ToString()]["ID"].ToString());
    }

    public static string GetPlayerName(int index)
    {
        return dataPlayerInfo[index.ToString()]["Name"].ToString();
    }
}

public class PlayerInfo
{
    public int id;
    public string name;
    public float moveSpeed;
}
