/*
 * Tests the network-side client objects: a car client that tracks seats and parts by network index
 * and binds them to whichever visual car is current, a player client that applies what the server
 * reports, and a simulator that sends a local player's held keys, position and look to a client
 * bound to another player's body. Scenes come from the SceneTest helpers, and console output is
 * captured to check logged warnings.
 */
using System;
using System.Linq;
using Landfall.Network;
using TABG;
using UnityEngine;
using Xunit;

public class NetworkTests : SceneTest
{
    /// <summary>
    /// Children whose names end in Seat get a Seat, all others a Damagable, in the given order; the
    /// tests index the found components in that order.
    /// </summary>
    static GameObject CarWith(params string[] children)
    {
        GameObject car = Build("Car");
        Add<Car>(car);
        foreach (string name in children)
        {
            GameObject child = Child(name, car);
            if (name.EndsWith("Seat"))
            {
                Add<Seat>(child);
            }
            else
            {
                Add<Damagable>(child);
            }
        }
        car.SetActive(true);
        return car;
    }

    [Fact]
    public void CarSeatsAreCountedFoundReboundAndOccupied()
    {
        GameObject car = CarWith("DriverSeat", "PassengerSeat");
        Seat[] seats = car.GetComponentsInChildren<Seat>();
        seats[0].inputHandler = Add<InputHandler>(seats[0].gameObject);
        seats[0].SetNetworkIndex(4);
        seats[1].SetNetworkIndex(7);
        // The third argument, 2, becomes the visual car's CarIndex once one is bound, as the next
        // test checks.
        var client = new TABGCarClient(car.GetComponent<Car>(), seats, 2, 99, null);

        Assert.Equal(2, client.NumberOfSeats);
        Assert.True(client.GetSeat(0).DriverSeat);
        Assert.False(client.GetSeat(1).DriverSeat);
        Assert.Equal("PassengerSeat", client.FindSeat(7).SeatName);
        // FindSeat looks up network indices; 1 was never given, so it returns null.
        Assert.Null(client.FindSeat(1));

        Seat[] newSeats = CarWith("PassengerSeat", "DriverSeat", "TrunkSeat").GetComponentsInChildren<Seat>();
        string log = Logged(() => client.UpdateSeats(newSeats));
        // Rebinding matches seats by name, not position: the new PassengerSeat takes 7 and
        // DriverSeat 4, while TrunkSeat, unknown to the client, keeps 0 and is logged.
        Assert.Equal(new[] { 7, 4, 0 }, newSeats.Select(seat => seat.NetworkIndex));
        Assert.Same(newSeats[0], client.FindSeat(7).SeatReference);
        Assert.Contains("Cant find seat with name: TrunkSeat", log);

        var occupant = new TABGPlayerClient("Ann", 1, 0);
        // An occupant set through the seat found by index 4 is seen at position 0, and ejecting
        // clears it.
        client.FindSeat(4).SetOccupant(occupant);
        Assert.Same(occupant, client.GetSeat(0).Occupant);
        client.FindSeat(4).EjectOccupant();
        Assert.Null(client.GetSeat(0).Occupant);
    }

    [Fact]
    public void CarPartsAreRegisteredBoundToTheVisualCarAndDamaged()
    {
        Action<int, byte, float> onDamage = (car, part, damage) => { };
        var client = new TABGCarClient(CarWith().GetComponent<Car>(), new Seat[0], 2, 99, onDamage);
        client.InitPart(0, 100f, "Wheel");
        client.InitPart(1, 80f, "Door");
        client.InitPart(2, 50f, "Roof");
        // Initing index 0 again is logged and ignored: the wheel later still has 100 health, not
        // 10.
        Assert.Contains("Part with index: 0 Has already been inited", Logged(() => client.InitPart(0, 10f, "Hood")));

        GameObject car = CarWith("Wheel", "Door");
        // Binding a car with only Wheel and Door sets their health, car index and damage callback,
        // and logs the Roof it cannot find.
        string log = Logged(() => client.UpdateVisualCar(car.GetComponent<Car>()));
        Assert.Equal(2, car.GetComponent<Car>().CarIndex);
        Damagable wheel = car.GetComponentsInChildren<Damagable>()[0];
        Assert.Equal(100f, wheel.health);
        Assert.Equal(2, wheel.CarIndex);
        Assert.Same(onDamage, wheel.DamageAction);
        Assert.Contains("Cant find carPart with Name: Roof", log);

        // The second argument becomes the part's health rather than being subtracted: the door
        // goes from 80 to 40, and the roof, with no visual part, from 50 to 20, not 30.
        client.TakeDamage(1, 40f);
        Assert.Equal(40f, car.GetComponentsInChildren<Damagable>()[1].health);
        Assert.Contains("Cant find car part with index: 9", Logged(() => client.TakeDamage(9, 1f)));
        client.TakeDamage(2, 20f);
        GameObject respawned = CarWith("Wheel", "Door", "Roof");
        // A new visual car takes the health the client has kept for each part.
        Logged(() => client.UpdateVisualCar(respawned.GetComponent<Car>()));
        Assert.Equal(40f, respawned.GetComponentsInChildren<Damagable>()[1].health);
        Assert.Equal(20f, respawned.GetComponentsInChildren<Damagable>()[2].health);
    }

    [Fact]
    public void ThePlayerClientFollowsWhatTheServerSays()
    {
        var client = new TABGPlayerClient("Ann", 1, 2);
        // Health starts at 100; downing sets it back to 100 and reviving leaves 15.
        client.TakeDamage(30f);
        Assert.Equal(70f, client.Health);
        client.Down();
        Assert.True(client.IsDowned);
        Assert.Equal(100f, client.Health);
        client.Revive();
        Assert.False(client.IsDowned);
        Assert.Equal(15f, client.Health);
        client.Kill();
        client.Kill();
        Assert.True(client.IsDead);
        Assert.Equal(2, client.NumberOfDeaths);
        client.Respawn();
        Assert.False(client.IsDead);
        client.AddKill();
        Assert.Equal(1, client.NumberOfKills);
        client.ResetKills();
        Assert.Equal(0, client.NumberOfKills);

        client.BuffThisDude();
        client.TranscendThisDude();
        // States are flags: both buffs combine, and UpdatePlayerState replaces them all.
        Assert.Equal(TABGPlayerState.Buff | TABGPlayerState.Transcendance, client.PlayerState);
        client.UpdatePlayerState(TABGPlayerState.None);
        Assert.Equal(TABGPlayerState.None, client.PlayerState);

        Assert.Equal(255, client.PlayerTeamIndex);
        // The team index starts at 255; the first change from it logs nothing, a later one logs
        // the old and new values.
        Assert.Equal("", Logged(() => client.SetPlayerTeamIndex(3)));
        Assert.Contains("TeamIndex is changed for player: Ann From teamIndex: 3 To: 4", Logged(() => client.SetPlayerTeamIndex(4)));
        Assert.Equal(4, client.PlayerTeamIndex);

        EngineHost.Frame(.1f);
        client.UpdatePosition(new Vector3(1f, 0f, 0f));
        // A second update before the clock moves on is ignored, so x stays 1 until after another
        // 0.1 s frame.
        client.UpdatePosition(new Vector3(2f, 0f, 0f));
        Assert.Equal(1f, client.PlayerPosition.x);
        EngineHost.Frame(.1f);
        client.UpdatePosition(new Vector3(2f, 0f, 0f));
        Assert.Equal(2f, client.PlayerPosition.x);

        GameObject body = Build("Body");
        NetworkPlayer networkPlayer = Add<NetworkPlayer>(Child("Network", body));
        Hip hip = Add<Hip>(Child("Hip", body));
        body.SetActive(true);
        // Looks up the NetworkPlayer and Hip among the body's children; the debug calls then
        // switch the whole body off and on.
        client.UpdateObject(body);
        Assert.Same(networkPlayer, client.NetworkPlayerHandler);
        Assert.Same(hip.transform, client.PlayerHip);
        client.HideDebug();
        Assert.False(body.activeSelf);
        client.ShowDebug();
        Assert.True(body.activeSelf);
    }

    [Fact]
    public void TheSimulatorSendsTheHeldKeysToItsPlayerAboutTenTimesASecond()
    {
        GameObject other = Build("OtherPlayer");
        NetworkPlayer otherNetworkPlayer = Add<NetworkPlayer>(other);
        Add<Hip>(Child("Hip", other));
        other.SetActive(true);
        GameObject local = Build("LocalPlayer");
        Add<InputHandler>(local);
        Add<Hip>(Child("Hip", local)).transform.position = new Vector3(1f, 0f, 2f);
        Add<MouseYLook>(Child("Look", local)).transform.localRotation = Quaternion.Euler(20f, 0f, 0f);
        Add<RotateByMouseInput>(Child("Turn", local)).transform.localRotation = Quaternion.Euler(0f, 30f, 0f);
        Add<SimulateMovementController>(local);
        local.SetActive(true);
        // After activation the controller's static client is bound to the other player's
        // NetworkPlayer, not to the local body.
        TABGPlayerClient simulated = SimulateMovementController.LocalPlayer;
        Assert.Same(otherNetworkPlayer, simulated.NetworkPlayerHandler);

        EngineHost.Press(KeyCode.W);
        EngineHost.Press(KeyCode.LeftShift);
        string log = Logged(() => RunFrames(10f));
        // Each send logs one isWalkingForward line; 10 s of held keys must give 30 to 100 of them.
        int sends = log.Split('\n').Count(line => line == "isWalkingForward");
        Assert.InRange(sends, 30, 100);
        // Held keys become bit flags, one bit per MovementType value, here Forward and Sprinting.
        Assert.Equal(1 << (int)MovementType.Forward | 1 << (int)MovementType.Sprinting, simulated.MovementType);
        Assert.Equal(new Vector3(0f, 0f, 1f), simulated.MovementDirection);
        Assert.Equal(new Vector3(6f, 0f, 7f), simulated.PlayerPosition);
        // The look sent is the pitch of 20 set on Look and the yaw of 30 set on Turn.
        Assert.Equal(new Vector2(20f, 30f), simulated.PlayerRotation);

        EngineHost.Release(KeyCode.W);
        EngineHost.Release(KeyCode.LeftShift);
        EngineHost.Press(KeyCode.S);
        EngineHost.Press(KeyCode.A);
        EngineHost.Press(KeyCode.LeftControl);
        Logged(() => RunFrames(1f));
        // Backward and strafing left give a direction of -1 on both x and z, with Crouching from
        // LeftControl.
        Assert.Equal(1 << (int)MovementType.Backward | 1 << (int)MovementType.Straif | 1 << (int)MovementType.Crouching, simulated.MovementType);
        Assert.Equal(-1f, simulated.MovementDirection.x);
        Assert.Equal(-1f, simulated.MovementDirection.z);
    }
}
