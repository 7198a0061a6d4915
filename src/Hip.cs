using UnityEngine;

/// <summary>
/// Marks a player's hip, whose transform the network reads.
/// </summary>
public class Hip : MonoBehaviour
{
}
