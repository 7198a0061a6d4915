using System;
using UnityEngine;

/// <summary>
/// A car part that takes damage; the server owns its health.
/// </summary>
public class Damagable : MonoBehaviour
{
    public float health;

    public byte PartIndex
    {
        get;
        private set;
    }

    public int CarIndex
    {
        get;
        private set;
    }

    public Action<int, byte, float> DamageAction
    {
        get;
        private set;
    }

    public void ApplyNetworkData(byte partIndex, float partHealth, int carIndex, Action<int, byte, float> damageAction)
    {
        PartIndex = partIndex;
        health = partHealth;
        CarIndex = carIndex;
        DamageAction = damageAction;
    }

    /// <summary>
    /// Sets the health to the server's value.
    /// </summary>
    public void NetworkDamage(float newHealth)
    {
        health = newHealth;
    }
}
