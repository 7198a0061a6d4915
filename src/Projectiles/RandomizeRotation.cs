using UnityEngine;

/// <summary>
/// Spreads a projectile's direction: it keeps the spread that the gun adds.
/// </summary>
public class RandomizeRotation : MonoBehaviour
{
    public float spread;
}
