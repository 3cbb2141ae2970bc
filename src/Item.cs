/*
 * Pooled base item whose unspawn step removes every Dead subscriber before reuse.
 */
using UnityEngine;

public class Item : ReusbleObject, IReusable
{
    public event System.Action<Item> Dead;

    public override void OnSpawn()
    {

    }

    public override void OnUnspawn()
    {
        while (Dead != null)
        {
            Dead -= Dead;
        }
    }
}
