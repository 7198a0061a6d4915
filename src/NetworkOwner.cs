using UnityEngine;

/// <summary>
/// Marks a spawned object with the network index of the player that owns it.
/// </summary>
public class NetworkOwner : MonoBehaviour
{
    public byte Owner
    {
        get;
        private set;
    }

    public void Init(byte owner)
    {
        Owner = owner;
    }
}
