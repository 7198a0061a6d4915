using UnityEngine;
using UnityEngine.UI;

namespace Landfall.TABG.UI.Inventory
{
    /// <summary>
    /// Shows the local player's inventory in a scene Text.
    /// </summary>
    public class InventoryUI : MonoBehaviour
    {
        public Text m_Text;

        /// <summary>
        /// Does nothing with no InventoryUI in the scene or no local player.
        /// </summary>
        public static void RepaintInventory()
        {
            InventoryUI inventoryUI = FindObjectOfType<InventoryUI>();
            if (inventoryUI && Player.localPlayer)
            {
                inventoryUI.m_Text.text = Player.localPlayer.m_inventory.ToString();
            }
        }
    }
}
