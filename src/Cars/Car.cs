using System;
using UnityEngine;

/// <summary>
/// A car in the scene, known to the network by its index.
/// </summary>
public class Car : MonoBehaviour
{
    public int CarIndex
    {
        get;
        private set;
    }

    public void AssignIndex(int index)
    {
        CarIndex = index;
    }

    /// <summary>
    /// Hands the network's values to the car's Damagable whose object has that name, and returns
    /// it; null when the car has none.
    /// </summary>
    public Damagable ApplyNetworkDamagable(byte partIndex, float health, string partName, int carIndex, Action<int, byte, float> damageAction)
    {
        foreach (Damagable damagable in GetComponentsInChildren<Damagable>())
        {
            if (damagable.name == partName)
            {
                damagable.ApplyNetworkData(partIndex, health, carIndex, damageAction);
                return damagable;
            }
        }
        return null;
    }
}
