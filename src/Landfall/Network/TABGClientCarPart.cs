/*
 * Holds one car part's network index, name and last known health, plus the Damagable it is bound
 * to, which stays null until UpdateDamagableObject sets it and may be set to null again.
 */
namespace Landfall.Network
{
    /// <summary>
    /// Holder class for spawned carDamageParts.
    /// </summary>
    public class TABGClientCarPart
    {
        public Damagable DamageObject
        {
            get;
            private set;
        }
        public string PartName
        {
            get;
            private set;
        }

        public byte PartIndex
        {
            get;
            private set;
        }

        public float PartHealth
        {
            get;
            private set;
        }
        public TABGClientCarPart(byte index, float health, string name)
        {
            PartIndex = index;
            PartHealth = health;
            PartName = name;
        }

        /// <summary>
        /// Stores health only; DamageObject is left untouched.
        /// </summary>
        public void UpdatePartHealth(float newHealth)
        {
            PartHealth = newHealth;
        }

        public void UpdateDamagableObject(Damagable d)
        {
            DamageObject = d;
        }

    }
}
