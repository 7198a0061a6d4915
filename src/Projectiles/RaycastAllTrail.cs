using UnityEngine;

/// <summary>
/// A projectile's trail that goes through everything. It keeps the layer mask that the gun sets.
/// </summary>
public class RaycastAllTrail : MonoBehaviour
{
    public int mask;
}
