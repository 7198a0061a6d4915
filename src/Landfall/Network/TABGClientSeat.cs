/*
 * Wraps a car Seat with its network index, name, driver flag and the player sitting in it, if any.
 * Occupant starts null and is set or cleared through SetOccupant and EjectOccupant.
 */
namespace Landfall.Network
{
    /// <summary>
    /// Holder class for seats applied to cars
    /// </summary>
    public class TABGClientSeat
    {
        public bool DriverSeat
        {
            get;
            private set;
        }

        public int NetworkIndex
        {
            get;
            private set;
        }
        
        public TABGPlayerClient Occupant
        {
            get;
            private set;
        }

        public string SeatName
        {
            get;
            private set;
        }

        public Seat SeatReference {
            get;
            private set;
        }

        public TABGClientSeat(Seat s, int index, string seatName, bool driverSeat)
        {
            SeatReference = s;
            NetworkIndex = index;
            SeatName = seatName;
            DriverSeat = driverSeat;
        }

        public void EjectOccupant()
        {
            Occupant = null;
        }

        public void SetOccupant(TABGPlayerClient c)
        {
            Occupant = c;
        }

        public void UpdateSeatReference(Seat s)
        {
            // The new Seat receives this wrapper's NetworkIndex before it becomes SeatReference,
            // so lookups by index keep matching after the car object is replaced.
            s.SetNetworkIndex(NetworkIndex);
            SeatReference = s;
        }
    }
}
