/*
 * Mirrors one networked car on the client: its seats, found by network index or by name, and its
 * damageable parts with their last known health. The constructor wraps the given Seat array, and
 * InitPart records parts by index. UpdateVisualCar rebinds a new Car, gives it the car index and
 * ties each recorded part to a Damagable looked up on that car. UpdateSeats rebinds seats by
 * matching names. TakeDamage stores a part's new health and forwards it to the bound Damagable
 * when there is one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Landfall.Network
{
    /// <summary>
    /// Car holder class for the spawned cars
    /// </summary>
    public class TABGCarClient
    {

        private TABGClientSeat[] m_Seats;
        private List<TABGClientCarPart> m_DamageParts;
        
        /// <summary>
        /// Static, so every TABGCarClient shares the callback most recently passed to any
        /// constructor; it is handed to each part when parts are bound.
        /// </summary>
        public static Action<int, byte, float> PartDamageAction
        {
            get;
            private set;
        }

        public int NumberOfSeats
        {
            get {
                return m_Seats.Length;
            }
        }

        public Car CarReference
        {
            get;
            private set;
        }
        
        public int CarIndex
        {
            get;
            private set;
        }

        public int CarIdentifier
        {
            get;
            private set;
        }

        public TABGCarClient(Car c, Seat[] s, int i, int carID, Action<int, byte, float> a)
        {
            CarReference = c;
            CarIdentifier = carID;
            m_Seats = GetClientSeats(s);
            CarIndex = i;
            m_DamageParts = new List<TABGClientCarPart>();
            PartDamageAction = a;
        }

        TABGClientSeat[] GetClientSeats(Seat[] s)
        {
            int seatLength = s.Length;

            var clientSeats = new TABGClientSeat[seatLength];
            for (int i = 0; i < seatLength; i++)
            {
                var seat = s[i];
                // A seat counts as the driver seat when its Seat has an inputHandler.
                clientSeats[i] = new TABGClientSeat(seat, seat.NetworkIndex, seat.name, seat.inputHandler != null);
            }
            return clientSeats;
        }

        /// <summary>
        /// Linear search by network index that returns null when no seat matches; GetSeat instead
        /// indexes the array directly and throws when out of range.
        /// </summary>
        public TABGClientSeat FindSeat(int index)
        {
            int seatLength = m_Seats.Length;
            for (int i= 0; i < seatLength; i++)
            {
                if (m_Seats[i].NetworkIndex == index)
                {
                    return m_Seats[i];
                }
            }
            return null;
        }

        public TABGClientSeat GetSeat(int index)
        {
            return m_Seats[index];
        }

        public void UpdateSeats(Seat[] s)
        {
            int seatLength = s.Length;
            for (int i= 0; i < seatLength; i++)
            {
                string seatName = s[i].name;
                // Matching is by name, not index, and each seat found hands its stored
                // NetworkIndex to the passed Seat.
                TABGClientSeat eSeat = FindSeat(seatName);
                if (eSeat == null)
                {
                    Debug.LogError("Cant find seat with name: " + seatName + " When updating seat for car: ", CarReference);
                }
                else
                {
                    eSeat.UpdateSeatReference(s[i]);
                }
            }
        }

        TABGClientSeat FindSeat(string seatName)
        {
            int seatLength = m_Seats.Length;
            for (int i= 0; i < seatLength; i++)
            {
                if (m_Seats[i].SeatName == seatName)
                {
                    return m_Seats[i];
                }
            }
            return null;
        }

        void AssignDamageParts()
        {
            int damagePartCount = m_DamageParts.Count;
            for (int i= 0; i < damagePartCount; i++)
            {
                var currentDamagePart = m_DamageParts[i];
                // Looks up each recorded part on the current CarReference, passing its index,
                // stored health and name along with CarIndex and the shared PartDamageAction.
                var d = CarReference.ApplyNetworkDamagable(currentDamagePart.PartIndex, currentDamagePart.PartHealth, currentDamagePart.PartName, CarIndex, PartDamageAction);
                // Logs the miss and stores the null; TakeDamage then keeps only the health.
                if (d == null)
                {  Debug.LogError("Cant find carPart with Name: " + currentDamagePart.PartName);}
                
                currentDamagePart.UpdateDamagableObject(d);
                Debug.Log("Assigning damagePart for car: " + CarIndex + " CarpartName: " + currentDamagePart.PartName);
            }
        }

        public void UpdateVisualCar(Car c)
        {
            CarReference = c;
            // The index is assigned before parts are bound, and only parts already added by
            // InitPart get bound here, so InitPart calls must come first.
            CarReference.AssignIndex(CarIndex);
            AssignDamageParts();
        }

        public void InitPart(byte partIndex, float partHealth, string partName)
        {
            var p = new TABGClientCarPart(partIndex, partHealth, partName);
            // A second part with an existing index is rejected with an error; the first entry's
            // health and name stay, and the new object is discarded.
            if (m_DamageParts.Find(delegate (TABGClientCarPart part) { return part.PartIndex == partIndex; }) != null)
            {
                Debug.LogError("Part with index: " + partIndex + " Has already been inited..");
                return;
            }
            m_DamageParts.Add(p);
        }

        /// <summary>
        /// Unknown indices are logged and ignored. A known part with no bound Damagable keeps the
        /// health, which the next UpdateVisualCar applies.
        /// </summary>
        public void TakeDamage(byte partIndex, float newPartHealth)
        {
            // Linear lookup over the parts list by PartIndex.
            var p = m_DamageParts.Find(delegate (TABGClientCarPart part) { return part.PartIndex == partIndex; });
            if (p == null)
            {
                Debug.LogError("Cant find car part with index: " + partIndex);
                return;
            }
            p.UpdatePartHealth(newPartHealth);
            if (p.DamageObject != null)
            {
                p.DamageObject.NetworkDamage(newPartHealth);
            }
        }

    }
}
