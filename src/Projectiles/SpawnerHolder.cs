using UnityEngine;

/// <summary>
/// Keeps who spawned a projectile.
/// </summary>
public class SpawnerHolder : MonoBehaviour
{
    public Transform spawner;
}
