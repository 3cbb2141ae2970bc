/*
 * Runs a one-second lifetime for a block: Init hooks ListenDead to GoDead and starts a coroutine,
 * which raises GoDead after one second. ListenDead then returns the GameObject to the Game object
 * pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class Block : Item
{
    private event System.Action<Block> GoDead;
    public void Init()
    {
        GoDead += ListenDead;
        StartCoroutine(IEDestroy());

    }

    IEnumerator IEDestroy()
    {
        yield return new WaitForSeconds(1);
        GoDead(this);
    }
    void Reset()
    {
        transform.position = Vector3.zero;
    }

    void ListenDead(Item obj)
    {
        Singleton<Game>.Instance.ObjectPool.Unspawn(gameObject);
    }

    public override void OnSpawn()
    {
        base.OnSpawn();
    }

    public override void OnUnspawn()
    {
        base.OnUnspawn();
    }
}
