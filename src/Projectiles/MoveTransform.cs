using UnityEngine;

/// <summary>
/// Moves a projectile: it keeps the gravity and start forces that the gun sets.
/// </summary>
public class MoveTransform : MonoBehaviour
{
    public float gravity;
    public Vector3 startForce;
    public Vector3 startForceWorld;
}
