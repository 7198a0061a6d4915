using UnityEngine;

namespace Landfall.Network
{
    /// <summary>
    /// Playerclass simulating the client. Deriving from base, will contain
    /// stuff more spesific to client, such as Refrences for local graphical resources.
    /// </summary>
    public class TABGPlayerClient : TABGPlayerBase
    {
        /// <summary>
        /// Time of the last accepted position update; TimeSinceLastPackage reads it, not
        /// SinceLastPackageRecieved.
        /// </summary>
        float TimeOfLastPackage = 0;
        /// <summary>
        /// The bound player object, which ShowDebug and HideDebug show and hide.
        /// </summary>
        GameObject m_DebugObject;

        /// <summary>
        /// May only be fetched if Visuals are spawned
        /// Else it will be fetched when updating PlayerObject
        /// </summary>
        public NetworkPlayer NetworkPlayerHandler
        {
            get;
            private set;
        }

        /// <summary>
        /// Only given to the client
        /// </summary>
        public byte PlayerTeamIndex
        {
            get;
            private set;
        }

        public Vector3 PlayerPositionDelta
        {
            get;
            private set;
        }

        public Transform PlayerHip
        {
            get;
            private set;
        }

        public bool IsDriving
        {
            get;
            private set;
        }

        public TABGCarClient CurrentCar
        {
            get;
            private set;
        }

        public int[] GearData
        {
            get;
            private set;
        }

        public float SinceLastPackageRecieved
        {
            get;
            private set;
        }

        public void AssignGearData(int[] data)
        {
            GearData = data;
        }

        public void UpdateDrivingState(bool driving, TABGCarClient currentCar)
        {
            IsDriving = driving;
            CurrentCar = currentCar;
        }

        /// <summary>
        /// Called once when recieving a list of current snapshot
        /// </summary>
        public void SetPlayerTeamIndex(byte playerTeamIndex)
        {
            // 255 means unassigned, so the first assignment never logs; any later change to
            // another value logs an error but still applies.
            if (PlayerTeamIndex != 255 && PlayerTeamIndex != playerTeamIndex)
            {
                Debug.LogError("TeamIndex is changed for player: " + PlayerName + " From teamIndex: " + PlayerTeamIndex + " To: " + playerTeamIndex);
            }
            PlayerTeamIndex = playerTeamIndex;
        }

        public override void UpdatePosition(Vector3 pos)
        {
            // Accepts at most one position per frame; further calls in the same frame are dropped.
            if (Time.time == TimeOfLastPackage)
            {
                return;
            }
      
            TimeOfLastPackage = Time.time;
            PlayerPosition = pos;
        }

        public override void UpdateObject(GameObject playerObject)
        {
            PlayerObject = playerObject;
            m_DebugObject = playerObject;
            NetworkPlayerHandler = PlayerObject.FetchComponent<NetworkPlayer>();
            // Requires a Hip component under the player object; without one this throws.
            PlayerHip = PlayerObject.GetComponentInChildren<Hip>().transform;
        }
        
        public TABGPlayerClient(string pName, byte playerIndex, byte groupIndex) : base(pName, playerIndex)
        {
            GroupIndex = groupIndex;
            // 0xFF marks the team as not yet received.
            PlayerTeamIndex = 0xFF;
        }

        public void ShowDebug()
        {
            m_DebugObject.SetActive(true);
        }

        public void HideDebug()
        {
            m_DebugObject.SetActive(false);
        }

        public float TimeSinceLastPackage()
        {
            return Time.time - TimeOfLastPackage;
        }
    }
}
