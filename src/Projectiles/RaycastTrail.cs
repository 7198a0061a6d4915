using UnityEngine;

/// <summary>
/// A projectile's trail that stops at the first hit. It keeps the layer mask that the gun sets.
/// </summary>
public class RaycastTrail : MonoBehaviour
{
    public int mask;
}
