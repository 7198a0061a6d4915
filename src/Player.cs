using UnityEngine;

/// <summary>
/// A player in the scene. The one that has control is the local player.
/// </summary>
public class Player : MonoBehaviour
{
    public static Player localPlayer;

    [HideInInspector]
    public HasControl m_hasControl;
    [HideInInspector]
    public Inventory m_inventory;

    void Awake()
    {
        m_hasControl = GetComponent<HasControl>();
        m_inventory = GetComponent<Inventory>();
        if (m_hasControl.hasControl)
        {
            localPlayer = this;
        }
    }
}
