using UnityEngine;

/// <summary>
/// Kicks the gun's Rigidbody back along its forward axis on each shot.
/// </summary>
public class Recoil : MonoBehaviour
{
    public float strength = 1f;
    [HideInInspector]
    public float multiplier = 1f;

    Rigidbody m_Rig;

    void Awake()
    {
        m_Rig = GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Aiming down sights halves the kick.
    /// </summary>
    public void AddRecoil(bool ADS)
    {
        float kick = strength * multiplier;
        if (ADS)
        {
            kick *= .5f;
        }
        m_Rig.AddForce(transform.forward * -kick, ForceMode.Impulse);
    }
}
