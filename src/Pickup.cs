using UnityEngine;

/// <summary>
/// An item in the world, known by its index in the loot database.
/// </summary>
public class Pickup : MonoBehaviour
{
    public enum EquipSlots
    {
        None,
        PrimaryWeapon,
        SecondaryWeapon,
        TertiaryWeapon
    }

    public int m_itemIndex;

    [HideInInspector]
    public bool shouldNotBeCulled;
}
