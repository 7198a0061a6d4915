/*
 * Holds the scene's item table, indexed by item index. Each Awake overwrites
 * LootDatabase.Instance, so the last one woken wins. GetDataEntry indexes entries directly, so an
 * index outside the array throws IndexOutOfRangeException.
 */
using System;
using UnityEngine;

namespace Landfall.TABG
{
    /// <summary>
    /// The scene's table of items, indexed by item index.
    /// </summary>
    public class LootDatabase : MonoBehaviour
    {
        public static LootDatabase Instance
        {
            get;
            private set;
        }

        public LootDataEntry[] entries;

        void Awake()
        {
            Instance = this;
        }

        public LootDataEntry GetDataEntry(int itemIndex)
        {
            return entries[itemIndex];
        }
    }

    [Serializable]
    public class LootDataEntry
    {
        public GameObject prefab;
    }
}
