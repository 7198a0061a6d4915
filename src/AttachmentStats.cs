using UnityEngine;

/// <summary>
/// What an attachment changes on the gun it is fitted to.
/// </summary>
public class AttachmentStats : MonoBehaviour
{
    public float damageMultiplier = 1f;
    public float recoilMultiplier = 1f;
    public bool suppressor;
    public bool alien;
    public Material bulletMaterial;
    public GameObject addedEffect;
}
