using UnityEngine;

/// <summary>
/// Marks the rail that a fitted scope shows.
/// </summary>
public class Railing : MonoBehaviour
{
}
