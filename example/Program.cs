// The start: does the engine's part with the stand-in in stubs/UnityEngine. It builds one scene of the
// project's components (each object inactive, its fields set, then activated, as a scene loads),
// runs frames for three seconds with Space and W held, ends the match, and prints what happened.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Landfall.Network;
using Landfall.TABG;
using Landfall.TABG.UI.Inventory;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Creates a named object. A root starts inactive so that its components can be added and their
    /// fields set before activation wakes them. A child starts active and wakes when its parent is
    /// activated.
    /// </summary>
    static GameObject Build(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.SetActive(parent != null);
        go.transform.parent = parent ? parent.transform : null;
        return go;
    }

    // The engine's scene loading sets private serialized fields.
    static void Serialize(object component, string field, object value)
    {
        // GetField with NonPublic and Instance finds only non-public instance fields. For a public
        // or misspelled name it returns null, and the SetValue call then throws
        // NullReferenceException.
        component.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, value);
    }

    static void Main()
    {
        // Prefabs wait under an inactive holder; their clones are active.
        GameObject prefabs = Build("Prefabs");
        GameObject ammo = Build("Ammo", prefabs);
        // Item index 1 is the ammo's slot in the loot database entries below, where 0 is the rifle
        // that matches the gun's pickup index.
        ammo.AddComponent<Pickup>().m_itemIndex = 1;
        GameObject bullet = Build("Bullet", prefabs);
        bullet.AddComponent<ProjectileHit>().damage = 25f;
        bullet.AddComponent<RaycastTrail>();

        GameObject database = Build("LootDatabase");
        database.AddComponent<LootDatabase>().entries = new[] { new LootDataEntry { prefab = Build("Rifle", prefabs) }, new LootDataEntry { prefab = ammo } };
        // The database is activated first so that its Awake sets LootDatabase.Instance before any
        // later object wakes.
        database.SetActive(true);

        GameObject other = Build("OtherPlayer");
        other.AddComponent<NetworkPlayer>().Index = 2;
        Build("Hip", other).AddComponent<Hip>();
        other.SetActive(true);

        GameObject ui = Build("InventoryUI");
        Text inventoryText = ui.AddComponent<Text>();
        ui.AddComponent<InventoryUI>().m_Text = inventoryText;
        GameObject feedObject = Build("Feed");
        GameObject grid = Build("Grid", feedObject);
        for (int i = 0; i < 3; i++)
        {
            Build("Row" + i, grid).AddComponent<Text>();
        }
        FeedManager feed = feedObject.AddComponent<FeedManager>();
        Serialize(feed, "m_FeedGrid", grid.transform);
        GameObject podium = Build("Podium");
        podium.transform.position = new Vector3(0f, 10f, -20f);
        podium.transform.rotation = Quaternion.Euler(15f, 180f, 0f);
        GameObject battleCamObject = Build("BattleCam");
        Camera battleCamera = Build("Camera", battleCamObject).AddComponent<Camera>();
        BattleCameraTAG battleCam = battleCamObject.AddComponent<BattleCameraTAG>();
        Serialize(battleCam, "m_PodiumPosition", podium.transform);
        GameObject spawnObject = Build("SpawnPoint");
        SpawnPointTAG spawnPoint = spawnObject.AddComponent<SpawnPointTAG>();
        spawnPoint.ID = 7;
        GameObject houseObject = Build("RedHouse");
        BrawlSpawnHouseTag house = houseObject.AddComponent<BrawlSpawnHouseTag>();
        Serialize(house, "m_TeamID", 1);
        foreach (GameObject go in new[] { ui, feedObject, podium, battleCamObject, spawnObject, houseObject })
        {
            go.SetActive(true);
        }

        GameObject playerObject = Build("LocalPlayer");
        // HasControl and Inventory must be on the object before it activates. Player.Awake fetches
        // both, and the true flag makes this player Player.localPlayer, which
        // InventoryUI.RepaintInventory needs before it writes anything.
        playerObject.AddComponent<HasControl>().hasControl = true;
        playerObject.AddComponent<Inventory>().AddItem(1, 45);
        Player player = playerObject.AddComponent<Player>();
        playerObject.AddComponent<InputHandler>();
        playerObject.AddComponent<SimulateMovementController>();
        Build("Hip", playerObject).AddComponent<Hip>().transform.position = new Vector3(3f, 1f, 4f);
        Build("Look", playerObject).AddComponent<MouseYLook>().transform.localRotation = Quaternion.Euler(10f, 0f, 0f);
        Build("Turn", playerObject).AddComponent<RotateByMouseInput>().transform.localRotation = Quaternion.Euler(0f, 90f, 0f);

        GameObject gunObject = Build("Gun", playerObject);
        gunObject.AddComponent<Pickup>().m_itemIndex = 0;
        // Recoil.Awake fetches this Rigidbody, and each AddRecoil adds its kick to the Rigidbody's
        // velocity.
        gunObject.AddComponent<Rigidbody>();
        gunObject.AddComponent<Recoil>();
        gunObject.AddComponent<AddScreenShake>();
        gunObject.AddComponent<HoldableObject>().m_player = player;
        gunObject.AddComponent<GenericInputHandler>();
        GunSFX sfx = gunObject.AddComponent<GunSFX>();
        sfx.shootSound = new AudioClip { name = "rifle shot" };
        sfx.reloadSound = new AudioClip { name = "rifle reload" };
        Build("ShootPosition", gunObject).AddComponent<ShootPosition>().transform.position = new Vector3(3f, 1.5f, 5f);
        Build("MuzzleFlash", gunObject).AddComponent<ParticleSystem>().transform.position = new Vector3(3f, 1.5f, 5f);
        Gun gun = gunObject.AddComponent<Gun>();
        gun.player = player;
        gun.weaponSlot = Pickup.EquipSlots.PrimaryWeapon;
        gun.projectile = bullet;
        gun.m_ammoType = ammo;
        gun.bulletsInMag = 20;
        gun.outOfBulletsEvent.AddListener(() => feed.AddMessage("LocalPlayer is out of bullets"));
        int projectiles = 0;
        // Each shoot action bumps this counter, which the report prints beside the bullets left.
        gun.AddShootAction(() => projectiles++);
        playerObject.SetActive(true);

        // The engine's console is kept aside and only counted, to keep the account short.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // Debug.Log writes to Console.Out, so until the console is restored the engine's output
        // lands in this buffer. Debug.LogError goes to Console.Error and still reaches the screen.
        Console.SetOut(log);
        gun.ReloadGun();
        // Both keys stay held for every frame. GetKeyDown sees them only in the first frame,
        // because each Frame clears the pressed set at its end.
        EngineHost.Press(KeyCode.Space);
        EngineHost.Press(KeyCode.W);
        // 150 frames of 0.02 s advance Time.time to about 3 s, so coroutines that wait up to that
        // long are resumed.
        for (int frame = 0; frame < 150; frame++)
        {
            EngineHost.Frame(.02f);
        }
        // Init and GoToPodium run while the console is still redirected, so whatever they log is
        // counted too.
        battleCam.Init();
        battleCam.GoToPodium();
        Console.SetOut(console);

        TABGPlayerClient simulated = SimulateMovementController.LocalPlayer;
        // Split counts the pieces between newlines: a log of two lines, each ended by a newline,
        // gives 3, and an empty log gives 1.
        Console.WriteLine("Ran 150 frames (3 s) with Space and W held; the engine logged " + log.ToString().Split('\n').Length + " lines.");
        Console.WriteLine("Gun: " + gun.bullets + " of " + gun.bulletsInMag + " bullets left, " + projectiles + " projectiles spawned");
        // The movement byte is printed as eight binary digits with bit 0 on the right. Bits 0 to 4
        // are Forward, Backward, Straif, Sprinting and Crouching, so 00000001 means forward only.
        Console.WriteLine("Simulated player: position " + simulated.PlayerPosition + ", movement bits " + Convert.ToString(simulated.MovementType, 2).PadLeft(8, '0') + ", rotation " + simulated.PlayerRotation);
        Console.WriteLine("Feed: " + string.Join(" | ", grid.GetComponentsInChildren<Text>().Select(row => row.text)));
        Console.WriteLine("Inventory: " + inventoryText.text);
        // activeSelf reports the camera object's own flag. Its pose can be compared with the
        // podium's position (0, 10, -20) and rotation (15, 180, 0).
        Console.WriteLine("Battle camera: " + (battleCamera.gameObject.activeSelf ? "shown" : "hidden") + " at " + battleCamera.transform.position + ", turned " + battleCamera.transform.rotation.eulerAngles);
        Console.WriteLine("Spawn point " + spawnPoint.ID + "; house of team " + house.TeamID);
    }
}
