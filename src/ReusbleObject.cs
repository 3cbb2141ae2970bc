/*
 * Abstract MonoBehaviour base that makes subclasses implement IReusable's spawn and unspawn hooks.
 */
using UnityEngine;

public abstract class ReusbleObject:MonoBehaviour ,IReusable
{

    public abstract void OnSpawn();
    
    public abstract void OnUnspawn();
}
