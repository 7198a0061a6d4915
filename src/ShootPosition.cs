using UnityEngine;

/// <summary>
/// Marks where a gun's shots start.
/// </summary>
public class ShootPosition : MonoBehaviour
{
}
