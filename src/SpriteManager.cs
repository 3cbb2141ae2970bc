/*
 * Spawns a chain of five sprite prefabs, spaced 102.4 apart in local z, as children of this
 * object. While the game runs, the whole object moves forward at a constant speed. A disposed
 * sprite is removed from the list and replaced at the far end, so the chain keeps five entries.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
    Rigidbody _rig;
    private System.Collections.ArrayList tarArr;

    public ArrayList TotalTargets
    {
        get { return tarArr; }
        set { tarArr = value; }
    }

    int speed = 5;
    int numSprite = 5;
    public GameObject[] m_sprites = new GameObject[5];

    float rangePosX = 12f;
    float rangePoxZ = 2f;
    float distanceZ = 102.4f;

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
        _rig = GetComponent<Rigidbody>();
        tarArr = new ArrayList();

        colorH = Random.value;

        CreateTarget(true, false);
        CreateTarget(false, true);

        for (int i = 0; i < 3; i++)
        {
            CreateTarget(false, false);
        }
    }

    public void CreateTarget(bool isFirst = false, bool isSecond = false)
    {
        // Integer Random.Range(1, 5) returns 1 to 4, so element 0 of m_sprites is never
        // instantiated.
        var _obj = Instantiate(m_sprites[Random.Range(1, numSprite)], Vector3.zero, Quaternion.identity);

        _obj.transform.SetParent(transform);
        if (isFirst)
        {
            posZ = 0;
        }
        else
        {
            posZ = passPosZ + distanceZ;
        }

        // The position is local because the parent moves and the sprites ride along with it. Local
        // z runs 0, 102.4, 204.8 and onward.
        _obj.transform.localPosition = new Vector3(posX, posY, posZ);
        passPosZ = _obj.transform.localPosition.z;

        var m_sprite = _obj.GetComponent<Msprite>();

        tarArr.Add(_obj);

        // Msprite.Init turns the sprite 90 degrees about x at once.
        m_sprite.Init();
    }

    public void DisposeTarget(GameObject obj)
    {
        tarArr.Remove(obj);

        CreateTarget();
    }

    private void FixedUpdate()
    {
        if (Game.Instance.state == GameState.Run)
        {
            // The velocity is rewritten every physics step, so other forces on the body are
            // overridden. Leaving Run stops the body on the next step.
            _rig.velocity = new Vector3(0, 0, speed);
        }
        else
        {
            _rig.velocity = new Vector3(0, 0, 0);
        }
    }
}
