/*
 * Pooled player role whose spawn and unspawn steps defer entirely to Role.
 */
using UnityEngine;

class Player : Role
{
    public override void OnSpawn()
    {
        base.OnSpawn();
    }

    public override void OnUnspawn()
    {
        base.OnUnspawn();
    }
}
