/*
 * Spawns block prefabs in a line along z under this object and records them in a list. Start
 * places five blocks. DisposeTarget removes one block from the list and appends a replacement past
 * the furthest block, so the list stays at five.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class BlockManager : MonoBehaviour
{
    private System.Collections.ArrayList tarArr;

    public ArrayList TotalTargets
    {
        get { return tarArr; }
        set { tarArr = value; }
    }

    int index;
    int numBlock = 10;
    public GameObject[] m_block = new GameObject[10];

    float distanceZ = 55f;

    float posX;
    float posY;
    float posZ;

    public float PassPosZ
    {
        get { return passPosZ; }
        set { passPosZ = value; }
    }

    float passPosZ;

    Color32 col;

    float colorH;

    Target lastTarget;

    // Use this for initialization
    void Start()
    {
        tarArr = new ArrayList();

        CreateTarget(true, false);
        CreateTarget(false, true);

        for (int i = 0; i < 3; i++)
        {
            CreateTarget(false, false);
        }
    }

    public void CreateTarget(bool isFirst = false, bool isSecond = false)
    {
        // The prefab comes from the index picked on the previous call. The first block therefore
        // uses element 0. After that, integer Random.Range(1, 10) returns 1 to 9, so element 0 is
        // not picked again.
        var _obj = Instantiate(m_block[index], Vector3.zero, Quaternion.identity);
        index = Random.Range(1, numBlock);

        _obj.transform.SetParent(transform);

        if (isFirst)
        {
            posZ = 0f;
        }
        else
        {
            // Each block sits 55 past the previous one, so the first five are at z 0, 55, 110, 165
            // and 220.
            posZ = passPosZ + distanceZ;
        }

        _obj.transform.position = new Vector3(posX, posY, posZ);

        // The next call adds distanceZ to this stored z.
        passPosZ = _obj.transform.position.z;

        tarArr.Add(_obj);
    }

    public void DisposeTarget(GameObject obj)
    {
        tarArr.Remove(obj);
        CreateTarget();
    }
}
