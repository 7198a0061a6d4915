using UnityEngine;

/// <summary>
/// A projectile part that the gun enables when it shoots.
/// </summary>
public class CountEvent : MonoBehaviour
{
}
