using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A player's carried items, counted by item index, and the rounds in each weapon slot's magazine.
/// </summary>
public class Inventory : MonoBehaviour
{
    readonly Dictionary<int, int> m_Items = new Dictionary<int, int>();
    readonly Dictionary<Pickup.EquipSlots, int> m_WeaponAmmo = new Dictionary<Pickup.EquipSlots, int>();

    public int HowManyExistsInInventoryOfType(int itemIndex)
    {
        int amount;
        m_Items.TryGetValue(itemIndex, out amount);
        return amount;
    }

    public void AddItem(int itemIndex, int amount)
    {
        m_Items[itemIndex] = HowManyExistsInInventoryOfType(itemIndex) + amount;
    }

    /// <summary>
    /// Takes at most what is carried and returns how many it took.
    /// </summary>
    public int RemoveItem(int itemIndex, int amount, Pickup.EquipSlots equipSlot)
    {
        int carried = HowManyExistsInInventoryOfType(itemIndex);
        int taken = Math.Min(amount, carried);
        m_Items[itemIndex] = carried - taken;
        return taken;
    }

    public int GetWeaponAmmo(Pickup.EquipSlots equipSlot)
    {
        int amount;
        m_WeaponAmmo.TryGetValue(equipSlot, out amount);
        return amount;
    }

    public void SetWeaponAmmo(Pickup.EquipSlots equipSlot, int amount)
    {
        m_WeaponAmmo[equipSlot] = amount;
    }

    public override string ToString()
    {
        return string.Join(", ", m_Items.Select(item => "item " + item.Key + ": " + item.Value)
            .Concat(m_WeaponAmmo.Select(slot => slot.Key + ": " + slot.Value)));
    }
}
