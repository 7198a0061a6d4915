using UnityEngine;

/// <summary>
/// A projectile's trail that bounces off what it hits. It keeps the layer mask that the gun sets.
/// </summary>
public class BouncyRayCastTrail : MonoBehaviour
{
    public int mask;
}
