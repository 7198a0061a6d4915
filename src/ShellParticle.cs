using UnityEngine;

/// <summary>
/// Marks the particles of a gun's spent shells.
/// </summary>
public class ShellParticle : MonoBehaviour
{
}
