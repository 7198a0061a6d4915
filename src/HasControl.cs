using UnityEngine;

/// <summary>
/// Tells whether this machine controls the player, or only shows it.
/// </summary>
public class HasControl : MonoBehaviour
{
    public bool hasControl;
}
