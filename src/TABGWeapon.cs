using UnityEngine;

/// <summary>
/// Base of the weapons a player holds: who holds it and in which slot.
/// </summary>
public class TABGWeapon : MonoBehaviour
{
    public Player player;
    public Pickup.EquipSlots weaponSlot;
    public bool isDualWeilding;
}
