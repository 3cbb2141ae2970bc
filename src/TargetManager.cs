/*
 * Keeps fifteen targets, two made first and thirteen more in the loop, laid out at increasing z
 * with random x and jitter. DisposeTarget removes a target from the list and adds a new one past
 * the furthest, so the count holds at fifteen. CreatCyrstal instantiates a crystal point at the
 * current object's position when both objects are given.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class TargetManager : MonoBehaviour
{
    private System.Collections.ArrayList tarArr;

    public ArrayList TotalTargets
    {
        get { return tarArr; }
        set { tarArr = value; }
    }

    public GameObject m_target;
    public GameObject m_crystal_point;
    float rangePosX = 12f;
    float posY = 1f;
    float rangePoxZ = 2f;
    float distanceZ = 20f;

    float posX;
    float posZ;



    public float PassPosZ
    {
        get { return passPosZ; }
        set { passPosZ = value; }
    }

    float passPosZ = 2;

    Color32 col;

    float colorH;

    Target lastTarget;

    // Use this for initialization
    void Start()
    {
        tarArr = new ArrayList();

        colorH = Random.value;

        CreateTarget(true, false);
        CreateTarget(false, true);

        for (int i = 0; i < 13; i++)
        {
            CreateTarget();
        }
    }

    public void CreateTarget(bool isFirst = false, bool isSecond = false)
    {
        var _obj = Instantiate(m_target, Vector3.zero, Quaternion.identity);
        // Naming the clone after the prefab drops Unity's "(Clone)" suffix.
        _obj.name = m_target.name;
        _obj.transform.SetParent(transform);

        posX = Random.Range(-rangePosX, rangePosX);


        // An x in (0, 2) is pushed to (2, 4), which keeps targets out of the strip just right of
        // zero. Every target is then shifted by -1 when placed.
        if (posX < 2 && posX > 0)
        {
            posX = posX + 2;
        }

        // passPosZ starts at 2, so the first target lands between z 20 and 24. Each later target
        // adds another 18 to 22.
        posZ = Random.Range(-rangePoxZ, rangePoxZ) + passPosZ + distanceZ;

        _obj.transform.position = new Vector3(posX - 1f, posY, posZ);


        passPosZ = _obj.transform.position.z;

        var target = _obj.GetComponent<Target>();

        tarArr.Add(_obj);

        target.Init();
    }

    public void DisposeTarget(GameObject obj)
    {
        tarArr.Remove(obj);

        CreateTarget();
    }

    public void CreatCyrstal(GameObject currentObj, GameObject nextObj)
    {
        if (currentObj != null && nextObj != null)
        {
            var _point = Instantiate(m_crystal_point, currentObj.transform.position, Quaternion.identity);
        }
        else
        {
            Debug.Log("Next Object is Null");
        }
    }
}
