/*
 * During Run, each physics step removes this block once the player is more than 55 units past it
 * in z. It first asks the object tagged BlockManager to drop it and spawn a replacement.
 */
using DG.Tweening;
using UnityEngine;
using Sequence = DG.Tweening.Sequence;
using Tweener = DG.Tweening.Tweener;

public class BlockScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    private void FixedUpdate()
    {
        if (Game.Instance.state == GameState.Run)
        {
            if (GameObject.FindGameObjectWithTag("Player").transform.position.z > transform.position.z + 55)
            {
                GameObject.FindGameObjectWithTag("BlockManager").SendMessage("DisposeTarget", transform.gameObject);
                Destroy(transform.gameObject);
            }
        }
    }
}
