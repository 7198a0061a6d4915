/*
 * Keeps the state shared by networked player representations: identity, group, pose, movement,
 * weapon, health, down and death flags, kill and death counts, and a TABGPlayerState value. Fields
 * change through small mutator methods, several of which set two fields at once, such as Down,
 * Revive, Respawn and Kill. Subclasses supply position handling and object binding through the two
 * abstract methods. The constructor starts a player at 100 health with WeaponType set to
 * int.MaxValue, not inited or dropped, in the None state.
 */
using UnityEngine;

namespace Landfall.Network
{
    /// <summary>
    /// Base class for serverside/simulated clients.
    /// Client will contain spesific data, as serverside client will need to be more nuanced.
    /// </summary>
    public abstract class TABGPlayerBase
    {
        TABGPlayerState m_PlayerState;
        bool m_HasDropped;
        bool m_Inited;
        bool m_IsDead;
        bool m_IsDowned;
        /// <summary>
        /// Player and group indices are bytes, so they range from 0 to 255.
        /// </summary>
        byte m_PlayerIndex;
        byte m_GroupIndex;
        string m_PlayerName;
        GameObject m_PlayerObject;
        Vector3 m_PlayerPosition;
        Vector2 m_PlayerRotation;
        Vector3 m_MovementDirection;
        bool m_IsADS;
        int m_WeaponType;
        /// <summary>
        /// Movement flags are stored exactly as the caller packed them.
        /// </summary>
        byte m_MovementType;
        float m_Health;
        string m_PhotonPlayerID;
        /// <summary>
        /// Kill and death counts are bytes; with default unchecked arithmetic, 255 plus one wraps
        /// to 0.
        /// </summary>
        byte m_NumberOfKills;
        byte m_NumberOfDeaths;

        public TABGPlayerState PlayerState
        {
            get
            {
                return m_PlayerState;
            }

            set
            {
                m_PlayerState = value;
            }
        }
        public bool HasDropped
        {
            get
            {
                return m_HasDropped;
            }
            // Only this class and subclasses can set it; Dropped is the public way to set it, and
            // nothing here clears it.
            protected set
            {
                m_HasDropped = value;
            }
        }
        public bool Inited
        {
            get
            {
                return m_Inited;
            }

            set
            {
                m_Inited = value;
            }
        }
        public bool IsDead
        {
            get
            {
                return m_IsDead;
            }

            set
            {
                m_IsDead = value;
            }
        }
        public bool IsDowned
        {
            get
            {
                return m_IsDowned;
            }

            set
            {
                m_IsDowned = value;
            }
        }
        public byte PlayerIndex
        {
            get
            {
                return m_PlayerIndex;
            }

            set
            {
                m_PlayerIndex = value;
            }
        }
        public byte GroupIndex
        {
            get
            {
                return m_GroupIndex;
            }

            set
            {
                m_GroupIndex = value;
            }
        }
        public string PlayerName
        {
            get
            {
                return m_PlayerName;
            }

            set
            {
                m_PlayerName = value;
            }
        }
        public GameObject PlayerObject
        {
            get
            {
                return m_PlayerObject;
            }

            set
            {
                m_PlayerObject = value;
            }
        }
        public Vector3 PlayerPosition
        {
            get
            {
                return m_PlayerPosition;
            }

            set
            {
                m_PlayerPosition = value;
            }
        }
        public Vector2 PlayerRotation
        {
            get
            {
                return m_PlayerRotation;
            }

            set
            {
                m_PlayerRotation = value;
            }
        }
        public Vector3 MovementDirection
        {
            get
            {
                return m_MovementDirection;
            }

            set
            {
                m_MovementDirection = value;
            }
        }
        public bool IsADS
        {
            get
            {
                return m_IsADS;
            }

            // Changed only through ChangeAimDownSightState.
            private set
            {
                m_IsADS = value;
            }
        }
        public int WeaponType
        {
            get
            {
                return m_WeaponType;
            }

            set
            {
                m_WeaponType = value;
            }
        }
        public byte MovementType
        {
            get
            {
                return m_MovementType;
            }

            private set
            {
                m_MovementType = value;
            }
        }
        public float Health
        {
            get
            {
                return m_Health;
            }

            // Health changes only through the constructor, Revive, Down, UpdateHealth and
            // TakeDamage.
            private set
            {
                m_Health = value;
            }
        }
        public string PhotonServerPlayerID
        {
            get
            {
                return m_PhotonPlayerID;
            }

            private set
            {
                m_PhotonPlayerID = value;
            }
        }
        public byte NumberOfKills
        {
            get
            {
                return m_NumberOfKills;
            }

            private set
            {
                m_NumberOfKills = value;
            }
        }
        public byte NumberOfDeaths
        {
            get
            {
                return m_NumberOfDeaths;
            }

            private set
            {
                m_NumberOfDeaths = value;
            }
        }

        /// <summary>
        ///  Must be implemented in sub classes.
        /// </summary>
        public abstract void UpdatePosition(Vector3 pos);

        /// <summary>
        /// Must be implemented in sub classes.
        /// </summary>
        public abstract void UpdateObject(GameObject playerObject);

        public void Dropped()
        {
            HasDropped = true;
        }
        /// <summary>
        /// Revive sets downstate to false and gives the player 15 health.
        /// </summary>
        public void Revive()
        {
            // Unlike Respawn, Revive leaves IsDead as it is.
            Health = 15;
            IsDowned = false;
        }

        public void Kill()
        {
            IsDead = true;
            // The death count rises on every call, even when IsDead is already true.
            NumberOfDeaths += 1;
        }

        public void SetPhotonServerName(string name)
        {
            PhotonServerPlayerID = name;
            Debug.Log("Setting PhotonID for player: " + PlayerName + " To: " + PhotonServerPlayerID);
        }

        public void SetInited()
        {
            Inited = true;
        }

        public void AddKill()
        {
            NumberOfKills += 1;
            Debug.Log("Adding kill: Total: " + NumberOfKills);
        }

        public void ResetKills()
        {
            // Only kills are cleared; the death count is kept.
            NumberOfKills = 0;
        }

        public TABGPlayerBase(string pName, byte playerIndex)
        {
            PlayerName = pName;
            PlayerIndex = playerIndex;

            Health = 100f;
            // int.MaxValue stays the weapon type until ChangeWeaponType is called.
            WeaponType = int.MaxValue;
            Inited = false;
            HasDropped = false;
            // The state starts at None; BuffThisDude and TranscendThisDude add flags to it from
            // there.
            PlayerState = TABGPlayerState.None;
        }
        public void UpdateRotation(Vector2 rot)
        {
            PlayerRotation = rot;
        }

        public void ChangeWeaponType(int weaponType)
        {
            WeaponType = weaponType;
        }

        public void UpdateHealth(float newHealth)
        {
            Health = newHealth;
        }

        public void Down()
        {
            IsDowned = true;
            // Going down resets health to 100, so a player at 12 health is back at 100 while
            // IsDowned is true.
            Health = 100f;
        }

        public void Respawn()
        {
            IsDowned = false;
            // Health is not touched here, so a respawned player keeps whatever health was last
            // set.
            IsDead = false;
        }

        public void UpdateIndex(byte newIndex)
        {
            PlayerIndex = newIndex;
        }

        public void UpdateGroupIndex(byte newIndex)
        {
            GroupIndex = newIndex;
        }

        public void UpdateMovementType(byte movement)
        {
            MovementType = movement;
        }

        public void UpdateMovementDirection(Vector3 moveDir)
        {
            MovementDirection = moveDir;
        }

        public void ChangeAimDownSightState(bool ads)
        {
            IsADS = ads;
        }
        public void TakeDamage(float dmg)
        {
            // No clamping: 10 health minus 25 damage leaves -15, and nothing here sets IsDowned or
            // IsDead.
            Health -= dmg;
        }

        public void BuffThisDude()
        {
            // ORs the flag into the state, keeping any flags already set; UpdatePlayerState
            // instead replaces the whole value.
            PlayerState |= TABGPlayerState.Buff;
        }

        public void TranscendThisDude()
        {
            PlayerState |= TABGPlayerState.Transcendance;
        }

        public void UpdatePlayerState(TABGPlayerState playerState)
        {
            PlayerState = playerState;
        }
    }
}
