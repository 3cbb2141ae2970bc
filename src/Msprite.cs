/*
 * During Run, this sprite removes itself once the player is more than 110 units ahead in z. It
 * first asks the object tagged SpriteManager for a replacement. Init lays it flat.
 */
using DG.Tweening;
using UnityEngine;

public class Msprite : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (Game.Instance.state == GameState.Run)
        {
            if (GameObject.FindGameObjectWithTag("Player").transform.position.z > transform.position.z + 110)
            {
                GameObject.FindGameObjectWithTag("SpriteManager").SendMessage("DisposeTarget", transform.gameObject);
                Destroy(transform.gameObject);
            }
        }
    }

    public void Init()
    {
        transform.DORotate(new Vector3(90, 0, 0), 0);
    }
}
