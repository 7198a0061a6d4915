using UnityEngine;

/// <summary>
/// An object that a player can hold.
/// </summary>
public class HoldableObject : MonoBehaviour
{
    public Player m_player;
}
