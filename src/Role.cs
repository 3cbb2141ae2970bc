using UnityEngine;

/// <summary>
/// Pooled role, a reusable object like Item.
/// </summary>
public class Role : ReusbleObject, IReusable
{
    public override void OnSpawn()
    {
    }

    public override void OnUnspawn()
    {
    }
}
