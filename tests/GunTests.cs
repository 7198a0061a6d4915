/*
 * Tests the gun against a scene built by Scene: a loot database holding the weapon and its ammo,
 * an inventory UI, a camera, and a gun held by a controlling local player with an inventory, or
 * standalone with its own input. Each test drives the gun through Shoot, ChangeFireMode,
 * ReloadGun, attachments or held keys, advances the shared clock with RunFrames, and reads back
 * bullets, carried ammo, spawned projectiles, events and the console log.
 */
using System;
using System.Collections.Generic;
using Landfall.TABG;
using Landfall.TABG.UI.Inventory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Test helper: keeps each spawned projectile, which registers itself when it wakes.
/// </summary>
public class Spawned : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives a test; Scene clears it first, and the tests do not run in parallel.
    /// </summary>
    public static readonly List<GameObject> objects = new List<GameObject>();

    /// <summary>
    /// Only clones reach this: the prefab stays under the inactive Prefabs holder and does not
    /// wake.
    /// </summary>
    void Awake()
    {
        objects.Add(gameObject);
    }
}

public class GunTests : SceneTest
{
    /// <summary>
    /// The ammo's position in the loot database entries built in Scene, where the weapon is entry
    /// 0.
    /// </summary>
    const int AmmoIndex = 1;
    const Pickup.EquipSlots Slot = Pickup.EquipSlots.PrimaryWeapon;
    /// <summary>
    /// Where both the shoot position and the muzzle flash sit; the rocket launcher test expects
    /// this place to be sent.
    /// </summary>
    static readonly Vector3 Muzzle = new Vector3(0f, 1f, 2f);

    Inventory inventory;
    Text inventoryText;
    Camera cam;
    GameObject prefabs;

    /// <summary>
    /// A loot database, an inventory Text, a camera and a gun, held by the local player unless it
    /// is standalone. Prefabs wait under an inactive holder; their clones are active.
    /// </summary>
    Gun Scene(string weaponName = "Rifle", bool standalone = false, Action<Gun> set = null)
    {
        Spawned.objects.Clear();
        prefabs = Build("Prefabs");
        GameObject ammo = Child("Ammo", prefabs);
        Add<Pickup>(ammo, p => p.m_itemIndex = AmmoIndex);
        GameObject bullet = Child("Bullet", prefabs);
        Add<Spawned>(bullet);
        Add<ProjectileHit>(bullet, hit => hit.damage = 10f);
        Add<RaycastTrail>(bullet);
        Add<MoveTransform>(bullet, move => move.gravity = 9.81f);

        GameObject database = Build("LootDatabase");
        // Entry 0 is a prefab named after the weapon, entry 1 the ammo; the Pickup item indices
        // point into this array.
        Add<LootDatabase>(database, db => db.entries = new[] { new LootDataEntry { prefab = Child(weaponName, prefabs) }, new LootDataEntry { prefab = ammo } });
        database.SetActive(true);
        GameObject ui = Build("InventoryUI");
        inventoryText = Add<Text>(ui);
        Add<InventoryUI>(ui, inventoryUI => inventoryUI.m_Text = inventoryText);
        ui.SetActive(true);
        cam = Add<Camera>(new GameObject("Camera"));

        GameObject root = Build("Player");
        Player player = null;
        GameObject gunObject = root;
        // With a player, the gun is a child and the root carries HasControl, Inventory, Player and
        // NetworkPlayer; standalone, the gun sits on the root with a GenericInputHandler and its
        // player stays null.
        if (!standalone)
        {
            Add<HasControl>(root, control => control.hasControl = true);
            inventory = Add<Inventory>(root);
            player = Add<Player>(root);
            Add<NetworkPlayer>(root, networkPlayer => networkPlayer.Index = 3);
            gunObject = Child("Gun", root);
            Add<HoldableObject>(gunObject, holdable => holdable.m_player = player);
        }
        else
        {
            Add<GenericInputHandler>(gunObject);
        }
        Add<Pickup>(gunObject, p => p.m_itemIndex = 0);
        Add<Rigidbody>(gunObject);
        Add<Recoil>(gunObject);
        Add<AddScreenShake>(gunObject, shake => shake.strength = 1f);
        Add<GunSFX>(gunObject, sfx =>
        {
            sfx.shootSound = new AudioClip { name = "shot" };
            sfx.supressedSound = new AudioClip { name = "suppressed shot" };
            sfx.emptySound = new AudioClip { name = "empty click" };
            sfx.reloadSound = new AudioClip { name = "reload" };
        });
        Add<ShootPosition>(Child("ShootPosition", gunObject)).transform.position = Muzzle;
        Add<ParticleSystem>(Child("MuzzleFlash", gunObject)).transform.position = Muzzle;
        // The set callback runs after these defaults, so a test can override them or add prefabs
        // before activation wakes the gun.
        Gun gun = Add<Gun>(gunObject, g =>
        {
            g.player = player;
            g.weaponSlot = Slot;
            g.projectile = bullet;
            g.m_ammoType = ammo;
            g.burst = 3;
            g.reloadTime = 1f;
            set?.Invoke(g);
        });
        root.SetActive(true);
        return gun;
    }

    [Fact]
    public void AShotSpendsABulletSpawnsTheProjectileAndTellsEveryone()
    {
        Gun gun = Scene();
        gun.bullets = 2;
        int shootEvents = 0, shootActions = 0, outOfBullets = 0;
        gun.shootEvent.AddListener(() => shootEvents++);
        gun.outOfBulletsEvent.AddListener(() => outOfBullets++);
        gun.AddShootAction(() => shootActions++);
        var sent = new List<ShootWrapper>();
        Vector3 camStart = cam.transform.position;

        string log = Logged(() => gun.Shoot(null, false, sent.Add));

        Assert.Equal(1, gun.bullets);
        GameObject shot = Assert.Single(Spawned.objects);
        ProjectileHit hit = shot.GetComponent<ProjectileHit>();
        Assert.Equal(10f, hit.damage);
        Assert.Same(gun.transform, hit.gunThatShotMe);
        Assert.True(hit.IsOwned);
        // (0, 1, 1.95) is 0.05 behind the muzzle at (0, 1, 2) along the forward z axis.
        Assert.True(Vector3.Distance(new Vector3(0f, 1f, 1.95f), shot.transform.position) < 1e-4f);
        Assert.Equal(1, shootEvents);
        Assert.Equal(1, shootActions);
        Assert.Equal(1, inventory.GetWeaponAmmo(Slot));
        Assert.Contains("PrimaryWeapon: 1", inventoryText.text);
        // Recoil pushes the gun's rigidbody back by 1 along z; the attachment test halves this
        // with its 0.5 recoil multiplier.
        Assert.Equal(-1f, gun.rig.velocity.z);
        Assert.NotEqual(camStart, cam.transform.position);
        Assert.Contains("Playing shot", log);
        Assert.True(Assert.Single(sent).Flag);

        // Fired at once after the first shot, this one is held back and spends nothing; 0.2 s
        // later the last bullet goes and the out-of-bullets event fires.
        gun.Shoot(null, false);
        Assert.Equal(1, gun.bullets);
        RunFrames(.2f);
        gun.Shoot(null, false);
        Assert.Equal(0, gun.bullets);
        Assert.Equal(1, outOfBullets);

        RunFrames(.2f);
        // With the magazine empty and Mouse0 held, Shoot plays the empty sound and spawns nothing,
        // so the count stays at two.
        EngineHost.Press(KeyCode.Mouse0);
        log = Logged(() => gun.Shoot(null, false));
        Assert.Contains("Playing empty click", log);
        Assert.Equal(2, Spawned.objects.Count);
    }

    [Fact]
    public void FireModesStepOverTheModesTheGunHasAndABurstCarriesOn()
    {
        Gun gun = Scene();
        // Each call returns the new mode, wrapping from 2 to 0; without burst, mode 1 is skipped,
        // and with no mode at all the result is -1 with a logged warning.
        Assert.Equal(new[] { 0, 1, 2, 0 }, new[] { gun.ChangeFireMode(), gun.ChangeFireMode(), gun.ChangeFireMode(), gun.ChangeFireMode() });
        gun.hasBurst = false;
        Assert.Equal(new[] { 2, 0 }, new[] { gun.ChangeFireMode(), gun.ChangeFireMode() });
        gun.hasSingleFire = gun.hasFullAuto = false;
        string log = Logged(() => Assert.Equal(-1, gun.ChangeFireMode()));
        Assert.Contains("NO FIRE MODES", log);

        gun.hasBurst = true;
        Assert.Equal(1, gun.ChangeFireMode());
        gun.bullets = 30;
        gun.Shoot(null, true);
        Assert.Equal(29, gun.bullets);
        // Shoot fired one round of the three-round burst; the other two follow over the next
        // frames without further calls.
        RunFrames(1f);
        Assert.Equal(27, gun.bullets);
    }

    [Fact]
    public void ReloadTopsUpFromCarriedAmmoAfterHalfTheReloadTime()
    {
        Gun gun = Scene();
        inventory.AddItem(AmmoIndex, 20);
        gun.bullets = 25;

        // Returns what stays carried after topping up: 25 needs 5 more of the 20, leaving 15.
        Assert.Equal(15, gun.ReloadGun());
        Assert.True(gun.reloading);
        RunFrames(.2f);
        gun.Shoot(null, false);
        Assert.Equal(25, gun.bullets);
        // At 0.6 s, past half of the 1 s reloadTime, the magazine is full at 30, and a shot tried
        // mid-reload spent nothing.
        RunFrames(.4f);

        Assert.False(gun.reloading);
        Assert.Equal(30, gun.bullets);
        Assert.Equal(15, inventory.HowManyExistsInInventoryOfType(AmmoIndex));
        Assert.Equal(30, inventory.GetWeaponAmmo(Slot));
        // With the magazine full no reload starts.
        gun.ReloadGun();
        Assert.False(gun.reloading);
    }

    [Fact]
    public void ReloadFromAnAmountAndReturningTheMagazine()
    {
        Gun gun = Scene();
        inventory.AddItem(AmmoIndex, 20);
        // With an amount of 50 the magazine still fills only to 30, and all 20 carried rounds are
        // gone.
        gun.ReloadGun(50);
        RunFrames(.6f);
        Assert.Equal(30, gun.bullets);
        Assert.Equal(0, inventory.HowManyExistsInInventoryOfType(AmmoIndex));

        // Returning the magazine moves its 30 rounds back to the inventory and empties both the
        // gun and the slot's recorded ammo.
        gun.ReturnBulletsInMag(Slot, inventory);
        Assert.Equal(30, inventory.HowManyExistsInInventoryOfType(AmmoIndex));
        Assert.Equal(0, inventory.GetWeaponAmmo(Slot));
        Assert.Equal(0, gun.bullets);
    }

    [Fact]
    public void AttachmentsMoveTheMuzzleShowTheRailAndChangeTheShot()
    {
        GameObject alien = null;
        Gun gun = Scene(set: g =>
        {
            // Made under the inactive Prefabs holder, so it does not wake until cloned.
            alien = Child("AlienBullet", prefabs);
            Add<Spawned>(alien);
            Add<ProjectileHit>(alien, hit => hit.damage = 20f);
            g.alienProjectile = alien;
        });
        GameObject scope = Child("Scope", gun.gameObject);
        scope.transform.position = new Vector3(0f, 1f, 3f);
        Add<AttachmentShootPosition>(scope, a => a.removeMuzzle = true);
        Add<ScopeADS>(scope);
        Add<AttachmentStats>(scope, stats => { stats.damageMultiplier = 2f; stats.recoilMultiplier = .5f; stats.suppressor = true; stats.alien = true; });
        GameObject rail = Child("Rail", gun.gameObject);
        rail.SetActive(false);
        Add<Railing>(rail);
        ParticleSystem muzzleFlash = gun.GetComponentInChildren<ParticleSystem>();

        gun.LookForAttachments();
        gun.bullets = 5;
        string log = Logged(() => gun.Shoot(null, false));

        // The muzzle flash moves to the scope's (0, 1, 3) and, with removeMuzzle, is hidden; the
        // rail is switched on.
        Assert.Equal(scope.transform.position, muzzleFlash.transform.position);
        Assert.False(muzzleFlash.gameObject.activeSelf);
        Assert.True(rail.activeSelf);
        GameObject shot = Assert.Single(Spawned.objects);
        Assert.Equal("AlienBullet", shot.name);
        // The alien prefab replaces the bullet, and its damage of 20 is doubled by the
        // damageMultiplier of 2; recoil halves to -0.5 and the suppressor picks the suppressed
        // sound, played at the new muzzle.
        Assert.Equal(40f, shot.GetComponent<ProjectileHit>().damage);
        Assert.Equal(-.5f, gun.rig.velocity.z);
        Assert.Contains("Playing suppressed shot at (0.00, 1.00, 3.00)", log);
    }

    [Fact]
    public void AStandaloneGunFiresWhileSpaceIsHeld()
    {
        Gun gun = Scene(standalone: true);
        gun.bullets = 30;
        EngineHost.Press(KeyCode.Space);
        RunFrames(1f);
        EngineHost.Release(KeyCode.Space);
        RunFrames(.5f);
        // One second of 0.02 s frames with Space held gives 8 to 11 shots, and none after release;
        // each spent bullet spawned one projectile.
        Assert.InRange(30 - gun.bullets, 8, 11);
        Assert.Equal(30 - gun.bullets, Spawned.objects.Count);
    }

    [Fact]
    public void ADualWieldedGunReloadsItselfWhenEmpty()
    {
        Gun gun = Scene(set: g => g.isDualWeilding = true);
        inventory.AddItem(AmmoIndex, 50);
        // Without any call, within a second the gun reloads itself: 30 of the 50 carried rounds
        // end in the magazine.
        RunFrames(1f);
        Assert.Equal(30, gun.bullets);
        Assert.Equal(20, inventory.HowManyExistsInInventoryOfType(AmmoIndex));
    }

    [Fact]
    public void ReloadRules()
    {
        // What is carried bounds the reload; with nothing carried no reload starts.
        Gun gun = Scene();
        inventory.AddItem(AmmoIndex, 3);
        gun.bullets = 25;
        gun.ReloadGun();
        RunFrames(.6f);
        // Only 3 rounds were carried, so 25 rises to 28 rather than 30.
        Assert.Equal(28, gun.bullets);
        Assert.Equal(0, inventory.HowManyExistsInInventoryOfType(AmmoIndex));
        // With nothing carried, ReloadGun neither starts a reload nor plays the reload sound,
        // whose clip name would appear in the log.
        string log = Logged(() => gun.ReloadGun());
        Assert.False(gun.reloading);
        Assert.DoesNotContain("reload", log);
    }

    [Fact]
    public void ShootingRules()
    {
        // The out-of-bullets event fires once a magazine; with OnlyInvokeOutOfBulletEvents the last
        // shot raises no shoot event. Rocket launchers send their muzzle's place to the network.
        Gun gun = Scene("Rocket Launcher", set: g => g.OnlyInvokeOutOfBulletEvents = true);
        int shootEvents = 0, outOfBullets = 0;
        gun.shootEvent.AddListener(() => shootEvents++);
        gun.outOfBulletsEvent.AddListener(() => outOfBullets++);
        var sent = new List<ShootWrapper>();
        for (int magazine = 0; magazine < 2; magazine++)
        {
            gun.ReloadGun(1);
            RunFrames(.6f);
            gun.Shoot(null, false, sent.Add);
            gun.bullets = 1;
            RunFrames(.2f);
            gun.Shoot(null, false, sent.Add);
        }
        // Over two magazines, four shots give two out-of-bullets and two shoot events.
        Assert.Equal(2, outOfBullets);
        Assert.Equal(2, shootEvents);
        // The first shot sends the muzzle's (0, 1, 2) with Flag false, unlike the rifle's first
        // shot in the first test.
        Assert.Equal(Muzzle, sent[0].Position);
        Assert.False(sent[0].Flag);
    }

    [Fact]
    public void AGunOfAPlayerWithoutControlShootsWithoutCountingAndOwnsNothing()
    {
        Gun gun = Scene(set: g => g.player.GetComponent<HasControl>().hasControl = false);
        RunFrames(.2f);
        gun.Shoot(null, false);
        Assert.Equal(2f, gun.GetComponentInChildren<ParticleSystem>().transform.localScale.x);
        // Bullets were never set, yet the shot fires and the count ends at -1; the projectile it
        // spawned is not owned.
        Assert.Equal(-1, gun.bullets);
        Assert.False(Assert.Single(Spawned.objects).GetComponent<ProjectileHit>().IsOwned);
    }

    [Fact]
    public void AnAlienAttachmentWithoutItsOwnProjectileMakesTheShotPierce()
    {
        Gun gun = Scene();
        Add<AttachmentStats>(Child("Alien", gun.gameObject), stats => stats.alien = true);
        gun.LookForAttachments();
        gun.bullets = 1;
        gun.Shoot(null, false);
        GameObject shot = Assert.Single(Spawned.objects);
        // Without an alien prefab the normal bullet is changed instead: its RaycastTrail is
        // swapped for a RaycastAllTrail with the mask asserted here, it passes through everything,
        // is not destroyed on hit, and its gravity of 9.81 drops to 0.
        Assert.Null(shot.GetComponent<RaycastTrail>());
        Assert.Equal(132005887, shot.GetComponent<RaycastAllTrail>().mask);
        Assert.True(shot.GetComponent<ProjectileHit>().goThroughAll);
        Assert.False(shot.GetComponent<ProjectileHit>().destroyOnHit);
        Assert.Equal(0f, shot.GetComponent<MoveTransform>().gravity);
    }
}
