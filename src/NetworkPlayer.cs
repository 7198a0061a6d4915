using UnityEngine;

/// <summary>
/// The network's index of the player on this object.
/// </summary>
public class NetworkPlayer : MonoBehaviour
{
    public byte Index;
}
