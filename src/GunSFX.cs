using UnityEngine;

/// <summary>
/// The sounds of a gun, each played where it happens.
/// </summary>
public class GunSFX : MonoBehaviour
{
    public AudioClip shootSound;
    public AudioClip supressedSound;
    public AudioClip emptySound;
    public AudioClip reloadSound;

    /// <summary>
    /// Shot sounds play at the position the caller gives; empty and reload sounds at this object's
    /// own position.
    /// </summary>
    public void PlayShootSound(Vector3 position)
    {
        AudioSource.PlayClipAtPoint(shootSound, position);
    }

    public void PlaySupressedSound(Vector3 position)
    {
        AudioSource.PlayClipAtPoint(supressedSound, position);
    }

    public void PlayEmptySound()
    {
        AudioSource.PlayClipAtPoint(emptySound, transform.position);
    }

    public void PlayReloadSound()
    {
        AudioSource.PlayClipAtPoint(reloadSound, transform.position);
    }
}
