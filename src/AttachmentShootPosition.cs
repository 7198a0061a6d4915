using UnityEngine;

/// <summary>
/// Where an attachment moves a gun's shots, and whether it hides the muzzle particles.
/// </summary>
public class AttachmentShootPosition : MonoBehaviour
{
    public bool removeMuzzle;
}
