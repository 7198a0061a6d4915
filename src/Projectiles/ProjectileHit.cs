using UnityEngine;

/// <summary>
/// The hit of a projectile: its damage, the gun that shot it, and whether this machine owns it.
/// Flight and hits are not run here; it keeps what the gun sets.
/// </summary>
public class ProjectileHit : MonoBehaviour
{
    public float damage;
    [HideInInspector]
    public Transform gunThatShotMe;
    public bool destroyOnHit = true;
    public bool goThroughAll;

    public bool IsOwned
    {
        get;
        private set;
    }

    public void SetOwnership(bool owned)
    {
        IsOwned = owned;
    }
}
