/*
 * Implements a firearm on top of TABGWeapon. It tracks the magazine count, a fire-rate timer and
 * the selected fire mode, and on each accepted shot spawns a projectile prefab and tunes every
 * ProjectileHit in it with attachment stats, then applies recoil, screen shake, sound and an
 * optional network callback. Awake caches sibling and child components, and LookForAttachments
 * later swaps the shoot position and the stat multipliers. Update drives burst follow-up shots,
 * decays first-shot spread and auto-reloads when dual wielding. Reloading runs as a coroutine that
 * waits half of reloadTime before moving ammo from the inventory into bullets, and its reloading
 * flag blocks controlled shots meanwhile.
 */
using System;
using System.Collections;
using TABGInput;
using UnityEngine;
using Landfall.TABG;
using Landfall.Network;
using Landfall.TABG.UI.Inventory;
using UnityEngine.Events;

public class Gun : TABGWeapon
{
    /// <summary>
    /// Starts at -1, which Shoot treats as plain single shots. ChangeFireMode moves it to 0, 1 or
    /// 2, checked against hasSingleFire, hasBurst and hasFullAuto in that order, and only 1 lets
    /// Shoot start a burst.
    /// </summary>
    [HideInInspector]
    public int currentFireMode = -1;
    public bool hasSingleFire = true;
    public bool hasBurst = true;
    public bool hasFullAuto = true;
    /// <summary>
    /// Replaced by the attachment's value in LookForAttachments and multiplied into each
    /// ProjectileHit's damage.
    /// </summary>
    private float damageMultiplier = 1;

    public GameObject projectile;
    public GameObject alienProjectile;
    /// <summary>
    /// Minimum seconds between shots; counter must reach this value before Shoot does anything.
    /// </summary>
    public float rateOfFire = .1f;
    /// <summary>
    /// Number of shots queued when a burst starts in fire mode 1; 0 disables bursts.
    /// </summary>
    public int burst;
    /// <summary>
    /// Remaining shots of the current burst. Update calls Shoot every frame while this is above
    /// zero, and the rate gate turns that into one shot per rateOfFire; Reload clears it.
    /// </summary>
    private int burstsLeft = 0;

    public int bulletsInMag = 30;

    [HideInInspector]
    public int bullets;


    [HideInInspector]
    public bool reloading = false;
    private HoldableObject m_holdableObject;
    private NetworkPlayer m_NetworkOwner;
    public float reloadTime = .5f;

    [HideInInspector]
    public Rigidbody rig;
    Transform shootPosition;
    Recoil recoil;
    bool supressed;
    AddScreenShake shake;
    /// <summary>
    /// Seconds since the last shot. OnEnable sets it to rateOfFire so the first shot after enabling
    /// is not delayed.
    /// </summary>
    float counter;
    public float extraSpread;
    public bool OnlyInvokeOutOfBulletEvents;

    ParticleSystem part;

    private GunSFX sfx;

    public float ShootEventDelayNumber;
    public UnityEvent shootEvent;

    public float OutOfBulletsEventDelayNumber;
    public UnityEvent outOfBulletsEvent;

    public float ReloadEventDelayNumber;
    public UnityEvent reloadEvent;

    public GameObject m_ammoType;
    private Pickup m_ammoPickup;

    private string m_WeaponType;

    ParticleSystem shellParticle;
    [Header("--PARTICLES--")]
    public float shellDelay;
    /// <summary>
    /// Scales hip-fire and extra spread. Each shot adds 0.5, clamped to 1, and Update decays it
    /// toward 0, so the first shot after a pause gets almost no added spread.
    /// </summary>
    float firstShotMultiplier;
    
    GenericInputHandler inputHandler;
    /// <summary>
    /// True when a GenericInputHandler exists; Shoot then ignores the reloading flag.
    /// </summary>
    bool standalone;

    AttachmentShootPosition attachmentShootPosition;
    bool LastShotWasADS;

    /// <summary>
    /// Latch that lets the out-of-bullets events fire once per magazine; Shoot clears it on the
    /// last round and both Reload overloads set it again.
    /// </summary>
    private bool PlayOutOfBulletsEvent = true;

    private Action m_OnReloadAction;
    private Action m_OnShootAction;
    private Action m_OnBurstStartAction;
    private Action m_DoneReloadIngAction;
    private Action m_OutOfBulletsAction;

    AttachmentStats attachment;
    GameObject newEffect;
    /// <summary>
    /// When set, ReloadEventdelay waits ReloadEventDelayNumber before invoking reloadEvent;
    /// otherwise it invokes at once even with a delay set.
    /// </summary>
    public bool yaboymileyReload;
    public bool yaboymileyDelay;

    void Awake()
    {
        ShellParticle ps = GetComponentInChildren<ShellParticle>();
        if (ps)
        {
            shellParticle = ps.GetComponent<ParticleSystem>();
        }
        rig = GetComponent<Rigidbody>();
        sfx = GetComponent<GunSFX>();
        recoil = GetComponent<Recoil>();
        shake = GetComponent<AddScreenShake>();
        // Assumes a child ShootPosition exists, since the transform is read straight from the
        // lookup.
        shootPosition = GetComponentInChildren<ShootPosition>().transform;
        part = GetComponentInChildren<ParticleSystem>();
        if (m_ammoType)
        {
            m_ammoPickup = m_ammoType.GetComponent<Pickup>();
        }
        
        Pickup pickup = GetComponent<Pickup>();
        // Lowercased prefab name of this item's loot entry; WeaponNeedsExtraInfo compares against
        // it.
        m_WeaponType = LootDatabase.Instance.GetDataEntry(pickup.m_itemIndex).prefab.name.ToLower();
        m_holdableObject = GetComponent<HoldableObject>();

        inputHandler = GetComponent<GenericInputHandler>();
        if (inputHandler)
            standalone = true;
    }
    
    private void Start()
    {
        // A gun held by a player without local control gets its muzzle particle scale doubled.
        bool fake = m_holdableObject && m_holdableObject.m_player && !m_holdableObject.m_player.m_hasControl.hasControl && part;
        
        if (fake)
        {
            part.transform.localScale *= 2;
        }
    }

    public void LookForAttachments()
    {
        attachmentShootPosition = GetComponentInChildren<AttachmentShootPosition>();
        if(attachmentShootPosition)
        {
            MoveParticleSystems();            
            shootPosition = attachmentShootPosition.transform;
        }

        ScopeADS scoping = GetComponentInChildren<ScopeADS>();
        if (scoping)
        {
            // The true argument includes inactive children, so a hidden rail can be found and
            // shown once a scope is present.
            Railing rail = GetComponentInChildren<Railing>(true);
            if (rail)
            {
                rail.gameObject.SetActive(true);
            }
        }

        attachment = GetComponentInChildren<AttachmentStats>();
        if(attachment)
        {
            damageMultiplier = attachment.damageMultiplier;
            recoil.multiplier = attachment.recoilMultiplier;
            supressed = attachment.suppressor;
            if (attachment.alien && alienProjectile)
            {
                projectile = alienProjectile;
            }
        }
    }

    void MoveParticleSystems()
    {
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
        {
            // Particle systems within 0.1 units of the old muzzle count as muzzle effects; they
            // move to the attachment's muzzle, or are disabled when it removes the muzzle.
            if (Vector3.Distance(ps.transform.position, shootPosition.position) < 0.1f)
            {
                if(attachmentShootPosition.removeMuzzle)
                {
                    ps.gameObject.SetActive(false);
                }
                ps.transform.position = attachmentShootPosition.transform.position;
            }
        }
    }

    void Update()
    {
        // A dual-wielded gun reloads itself when its magazine is full or empty; a full magazine
        // makes Reload exit at once unless its capacity is 0.
        if (isDualWeilding && !reloading && (bullets == bulletsInMag || bullets <= 0))
        {
            ReloadGun();
        }

        counter += Time.deltaTime;

        if (burstsLeft > 0)
        {
            // Burst follow-ups pass burstShot true so they don't restart the burst, and they reuse
            // the aim state of the shot that began it.
            Shoot(null, LastShotWasADS, null, true);
        }

        if (firstShotMultiplier > 0)
        {
            firstShotMultiplier = Mathf.Lerp(firstShotMultiplier, 0, Time.deltaTime * 5);
        }

        if (inputHandler)
        {
            if (inputHandler.space)
            {
                Attack();
            }
        }
    }

    void OnEnable()
    {
        counter = rateOfFire;
    }


    public void Attack()
    {
        Shoot(null, false);
    }

    public void Shoot(
        Transform shooter, 
        bool ADS,
        Action<ShootWrapper> networkShootAction = null, 
        bool burstShot = false, 
        ShootDirectionWrapper directionWrapper = null)
    {
        bool isFake = false;

        // Shots on a gun whose holder lacks control skip the reload and empty checks below.
        if(m_holdableObject)
        {
            isFake = !m_holdableObject.m_player.m_hasControl.hasControl;
        }

        // The rate gate comes first, so a rejected call changes no state at all.
        if (counter < rateOfFire)
            return;

        //isFake because they are normed. no reload chech then
        if (!isFake)
        {
            if (reloading && !standalone)
            {
                return;
            }

            if (bullets <= 0)
            {
                // The empty click plays only on the frame Fire was pressed, so holding the trigger
                // doesn't repeat it.
                if (TABGInput.PlayerActions.Instance.Fire.WasPressed)
                {
                    sfx.PlayEmptySound();
                }
                return;
            }
        }

        // A burst starts only on a fresh trigger pull in mode 1. With burst 3 it is set to 3 and
        // drops to 2 on this shot, and Update fires the remaining 2, so 3 shots in total.
        if (burst > 0 && !burstShot && currentFireMode == 1)
        {
            burstsLeft = burst;
        }

        if (burstsLeft > 0)
        {
            burstsLeft--;
        }

        if (shellParticle)
        {
            shellParticle.Play();
        }

        // bullets is decremented later, so a value of 1 here means this shot empties the magazine.
        if (bullets == 1)
        {
            if (m_OutOfBulletsAction != null)
            {
                m_OutOfBulletsAction();
            }
        }

        // With OnlyInvokeOutOfBulletEvents set, the last round fires only the out-of-bullets
        // event, not the shoot event.
        if (PlayOutOfBulletsEvent && bullets == 1)
        {
            if (!OnlyInvokeOutOfBulletEvents)
            {
                if(0 < ShootEventDelayNumber)
                {
                    StartCoroutine(ShootEventdelay());
                }
                else
                {
                    shootEvent.Invoke();
                }
            }
            
            if (0 < OutOfBulletsEventDelayNumber)
            {
                StartCoroutine(OutOfBulletsEventdelay());
            }
            else
            {
                outOfBulletsEvent.Invoke();
            }

            PlayOutOfBulletsEvent = false;
        }
        else
        {
            if (0 < ShootEventDelayNumber)
            {
                StartCoroutine(ShootEventdelay());
            }
            else
            {
                shootEvent.Invoke();
            }
        }

        bullets--;

        if (m_OnShootAction != null)
        {
            m_OnShootAction();
        }

        if (m_OnBurstStartAction != null && !burstShot && currentFireMode == 1)
            m_OnBurstStartAction();

        if (m_holdableObject)
        {
            //Also subtract in the inventory.
            m_holdableObject.m_player.m_inventory.SetWeaponAmmo(weaponSlot, bullets);
        }
            
        //Yey!!! We are the local player and need to repaint our inventory to
        //spawn X bullets if the weapon is dropped.
        if (player == Player.localPlayer)
        {
            InventoryUI.RepaintInventory();
        }

        // Resetting counter here starts the rateOfFire wait for the next shot.
        counter = 0;
        if (part)
            part.Play();
 
        // True when no HoldableObject exists, so standalone guns own their projectiles.
        bool isControlled = !m_holdableObject || m_holdableObject.m_player.m_hasControl.hasControl;

        if (projectile)
        {
            Vector3 shootPos = shootPosition.position;
            Quaternion direction = shootPosition.rotation;

            // A supplied direction overrides the muzzle pose, so a shot can be replayed from a
            // given position and rotation.
            if (directionWrapper != null)
            {
                shootPos = directionWrapper.Position;
                direction = directionWrapper.Direction;
            }
            GameObject ammo = Instantiate(projectile, shootPos, direction);

            // The spawn point is pulled back 0.05 units along the projectile's forward axis.
            ammo.transform.position += ammo.transform.forward * -.05f;

            //for bullets with bullet drop
            if (directionWrapper != null)
            {
                m_NetworkOwner = m_holdableObject.m_player.GetComponent<NetworkPlayer>();

                if (m_NetworkOwner != null)
                {
                    byte index = m_NetworkOwner.Index;
                    ammo.AddComponent<NetworkOwner>().Init(index);
                }
            }

            CountEvent ce = ammo.GetComponent<CountEvent>();
            if (ce)
            {
                ce.enabled = true;

                // m_NetworkOwner is a field and persists between shots, so once a directionWrapper
                // shot has set it, later CountEvent projectiles also get an owner index.
                if (m_NetworkOwner != null && !ammo.GetComponent<NetworkOwner>())
                {
                    m_NetworkOwner = m_holdableObject.m_player.GetComponent<NetworkPlayer>();

                    byte index = m_NetworkOwner.Index;
                    ammo.AddComponent<NetworkOwner>().Init(index);
                }
            }

            TrejectoryCalculator trc = ammo.GetComponent<TrejectoryCalculator>();
            if (trc)
            {
                trc.enabled = true;
            }

            if (ammo.GetComponent<Pickup>())
            {
                ammo.GetComponent<Pickup>().shouldNotBeCulled = true;
            }

            // A prefab can hold several ProjectileHit components, and each one is tuned in the
            // loop below.
            ProjectileHit[] hits = ammo.GetComponentsInChildren<ProjectileHit>();

            int amountOfProjectiles = hits.Length;
            for (int i = 0; i < amountOfProjectiles;i++)
            {
                if (attachment)
                {
                    if (attachment.bulletMaterial)
                    {
                        //only one should have a mesh
                        MeshRenderer meshRendererOFProjectile = hits[i].GetComponentInChildren<MeshRenderer>();
                        if (meshRendererOFProjectile)
                        {
                            meshRendererOFProjectile.sharedMaterial = attachment.bulletMaterial;
                        }
                    }

                    if (attachment.addedEffect)
                    {
                        newEffect = Instantiate(attachment.addedEffect, hits[i].transform.position, hits[i].transform.rotation);
                        newEffect.transform.parent = hits[i].transform;
                    }

                    // Alien attachments without a dedicated alien projectile turn the existing
                    // hits into pass-through trails with no gravity and a fixed forward start
                    // force.
                    if(attachment.alien && !alienProjectile)
                    {
                        if(newEffect)
                        {
                            newEffect.GetComponentInChildren<TrailAnimation>().parent = attachment.transform;
                        }

                        
                        RaycastTrail oldTrail = hits[i].GetComponent<RaycastTrail>();
                        if(oldTrail)
                        {
                            Destroy(oldTrail);
                        }

                        BouncyRayCastTrail oldBounceTrail = hits[i].GetComponent<BouncyRayCastTrail>();
                        if (oldBounceTrail)
                        {
                            Destroy(oldBounceTrail);
                        }

                        hits[i].gameObject.AddComponent<RaycastAllTrail>();
                        hits[i].destroyOnHit = false;
                        hits[i].goThroughAll = true;

                        MoveTransform newTrail = hits[i].GetComponent<MoveTransform>();
                        if (newTrail)
                        {
                            newTrail.gravity = 0;
                            newTrail.startForce = Vector3.forward * 2000;
                            newTrail.startForceWorld = Vector3.zero;
                        }
                    }
                }


                //attachment logic
                hits[i].damage *= damageMultiplier;
                hits[i].gunThatShotMe = transform;
                // Ownership follows isControlled, so copies of shots from players without control
                // are marked as not owned.
                hits[i].SetOwnership(isControlled);

                // The same layer mask is set on whichever trail type each hit carries.
                RaycastTrail raycastTrail = hits[i].GetComponent<RaycastTrail>();
                if (raycastTrail)
                {
                    raycastTrail.mask = 132005887;
                }

                BouncyRayCastTrail bouncyTrail = hits[i].GetComponent<BouncyRayCastTrail>();
                if (bouncyTrail)
                {
                    bouncyTrail.mask = 132005887;
                }

                RaycastAllTrail allTrail = hits[i].GetComponent<RaycastAllTrail>();
                if (allTrail)
                {
                    allTrail.mask = 132005887;
                }
            }

            // Stored so that Update's burst follow-ups use the same aim state.
            LastShotWasADS = ADS;

            RandomizeRotation rr = ammo.GetComponent<RandomizeRotation>();
            float plussButIfNotScoped = 0;
            if(!ADS)
            {
                plussButIfNotScoped = 2;
            }

            if (rr)
            {
                // Hip fire adds 2 to extraSpread before scaling. With extraSpread 1, no ADS and a
                // multiplier of 0.5, spread grows by 1.5.
                rr.spread += (extraSpread + plussButIfNotScoped) * firstShotMultiplier;
            }

            SpawnerHolder holder = ammo.GetComponent<SpawnerHolder>();

            // Attack and burst shots pass a null shooter, so the spawner is set only for calls
            // that supply one.
            if(holder && shooter)
            {
                holder.spawner = shooter;
            }

        }

        if (recoil)
            recoil.AddRecoil(ADS);

        if(shake)
        {
            // Aiming halves the screen shake.
            if(ADS)
            {
                shake.DoShake(0.5f);
            }
            else
            {
                shake.DoShake(1f);
            }
        }

        //nice clean sound logic
        if (sfx)
        {
            if (!supressed)
            {
                sfx.PlayShootSound(shootPosition.position);
            }
            else
            { 
                sfx.PlaySupressedSound(shootPosition.position);
            }
        }

        ShootWrapper wrapper;

        // For the two listed types the wrapper carries the muzzle position and rotation; every
        // other type gets a plain wrapper.
        if (WeaponNeedsExtraInfo())
        {
            wrapper = new ShootWrapper(shootPosition.position, 
                shootPosition.rotation);

            Debug.Log(shootPosition.position + " " + shootPosition.rotation);
        }
        else
        {
            wrapper = new ShootWrapper(true, WeaponType.None);
        }

        if (networkShootAction != null)
        {
            networkShootAction(wrapper);
        }

        // Raised after the projectile is set up, so the next shot, not this one, feels the extra
        // spread.
        firstShotMultiplier = Mathf.Clamp(firstShotMultiplier + .5f, 0, 1);
    }

    private bool WeaponNeedsExtraInfo()
    {
        // Matches the lowercased prefab name set in Awake.
        switch (m_WeaponType)
        {
            case "rocket launcher":
            case "mgl":
                return true;

            default:
                return false;
        }
    }

    public int ReloadGun(int b)
    {
        // Starts the coroutine with an explicit ammo count and returns 0 in every case.
        StartCoroutine(Reload(player, b));
        return 0;
    }

    public int ReloadGun()
    {
        StartCoroutine(Reload(player));
        // The coroutine runs only up to its first wait before this returns, so the inventory still
        // holds its ammo. With 50 rounds stocked, capacity 30 and 10 loaded, this gives 50 - 20 =
        // 30; with 5 stocked it gives -15.
        return player.m_inventory.HowManyExistsInInventoryOfType(m_ammoPickup.m_itemIndex) - (bulletsInMag - bullets);
    }

    public IEnumerator Reload(Player player)
    {
        int amtToReload = 0;
        int leftoverAmt = 0;

        // Rounds of this gun's ammo type held in the player's inventory.
        amtToReload = player.m_inventory.HowManyExistsInInventoryOfType(m_ammoPickup.m_itemIndex);

        if (amtToReload <= 0)
        {
            yield break;
        }

        if (reloading)
        {
            yield break;
        }

        //Dont do the thing if we are already full
        if (bullets == bulletsInMag && bulletsInMag != 0)
        {
            yield break;
        }

        if(m_OnReloadAction != null)
        m_OnReloadAction();

        // Rounds missing from the magazine.
        int amtChanged = bulletsInMag - bullets;

        if (sfx)
        {
            sfx.PlayReloadSound();
        }

        if(burstsLeft > 0)
        {
            burstsLeft = 0;
        }

        if (0 < ReloadEventDelayNumber)
        {
            StartCoroutine(ReloadEventdelay());
        }
        else
        {
            reloadEvent.Invoke();
        }

        PlayOutOfBulletsEvent = true;


        //Only take the amt needed
        if (amtToReload > amtChanged)
        {
            amtToReload = amtChanged;
        }

        reloading = true;
        // reloading stays true during the wait, which blocks controlled shots and repeat reloads.
        yield return new WaitForSeconds(reloadTime * .5f);
        leftoverAmt = player.m_inventory.RemoveItem(m_ammoPickup.m_itemIndex, amtToReload, Pickup.EquipSlots.None);

        // bullets grows by RemoveItem's return value, and only when that value is positive.
        if(leftoverAmt > 0)
        {
            bullets = bullets + leftoverAmt;
            player.m_inventory.SetWeaponAmmo(weaponSlot, bullets);
        }
        reloading = false;

        InventoryUI.RepaintInventory();

        if (m_DoneReloadIngAction != null)
        {
            m_DoneReloadIngAction();
        }
    }

    public IEnumerator Reload(Player player, int ammo)
    {

        // Takes the ammo count from the caller instead of querying the inventory.
        if (ammo <= 0)
        {
            yield break;
        }

        if (reloading)
        {
            yield break;
        }

        //Dont do the thing if we are already full
        if (bullets == bulletsInMag && bulletsInMag != 0)
        {
            yield break;
        }

        // Missing rounds, capped by the supplied ammo. With capacity 30 and 25 loaded it is 5, or
        // 3 if only 3 rounds are supplied.
        int amtToReload = bulletsInMag - bullets;

        if (amtToReload > ammo)
        {
            amtToReload = ammo;
        }

        if (sfx)
        {
            sfx.PlayReloadSound();
        }

        if (0 < ReloadEventDelayNumber)
        {
            StartCoroutine(ReloadEventdelay());
        }
        else
        {
            reloadEvent.Invoke();
        }

        PlayOutOfBulletsEvent = true;

        if (m_OnReloadAction != null)
            m_OnReloadAction();

        reloading = true;
        yield return new WaitForSeconds(reloadTime * .5f);
        player.m_inventory.RemoveItem(m_ammoPickup.m_itemIndex, amtToReload, Pickup.EquipSlots.None);
        // Adds the computed amount whatever RemoveItem returns.
        bullets = bullets + amtToReload;
        reloading = false;

        player.m_inventory.SetWeaponAmmo(weaponSlot, bullets);
        InventoryUI.RepaintInventory();

        if (m_DoneReloadIngAction != null)
        {
            m_DoneReloadIngAction();
        }
    }

    public void ReturnBulletsInMag(Pickup.EquipSlots equipSlot, Inventory invetory)
    {
        // Returns the ammo count the inventory records for the slot, not this gun's bullets field,
        // then zeroes both.
        invetory.AddItem(
          m_ammoType.GetComponent<Pickup>().m_itemIndex,
          invetory.GetWeaponAmmo(equipSlot));

        invetory.SetWeaponAmmo(equipSlot, 0);

        bullets = 0;
    }

    public int ChangeFireMode(bool changeByForce = true)
    {
        // With no fire mode enabled, currentFireMode is left as it is and -1 is returned.
        if (!hasSingleFire && !hasBurst && !hasFullAuto)
        {
            Debug.LogError("WHAT UP FAM. YOU THOUGH YOU WOULD GIVE YOUR GUN NO FIRE MODES. THINK AGAIN");
            return -1;
        }

        // Each call, recursive ones included, gives the rigidbody a small upward kick.
        rig.AddForce(Vector3.up * 2, ForceMode.VelocityChange);

        // Recursive calls pass false, so they revalidate from mode 0 without advancing. Example:
        // with no single fire and mode 2, the mode goes 2 → 3 → 0, and the recursive call moves it
        // to 1.
        if (changeByForce)
        {
            currentFireMode++;
        }

        if (currentFireMode == 0 && !hasSingleFire)
        {
            currentFireMode++;
        }
        if (currentFireMode == 1 && !hasBurst)
        {
            currentFireMode++;
        }
        if (currentFireMode == 2 && !hasFullAuto)
        {
            currentFireMode = 0;
            ChangeFireMode(false);
        }
        if (currentFireMode > 2)
        {
            currentFireMode = 0;
            ChangeFireMode(false);
        }

        return currentFireMode;
    }

    private IEnumerator ShootEventdelay()
    {
        // Without the flag the shoot event fires at once, even though a delay was set.
        if (yaboymileyDelay)
        {
            yield return new WaitForSeconds(ShootEventDelayNumber);
            shootEvent.Invoke();
            yield break;
        }
        shootEvent.Invoke();
    }

    private IEnumerator OutOfBulletsEventdelay()
    {
        // Unlike the other two delays, this one always waits.
        yield return new WaitForSeconds(OutOfBulletsEventDelayNumber);
        outOfBulletsEvent.Invoke();
    }

    private IEnumerator ReloadEventdelay()
    {
        if (yaboymileyReload)
        {
            yield return new WaitForSeconds(ReloadEventDelayNumber);
            reloadEvent.Invoke();
            yield break;
        }
        reloadEvent.Invoke();
    }

    public void AddReloadAction(Action action)
    {
        // Handlers stack as a multicast delegate; adding the same one twice makes it run twice.
        m_OnReloadAction += action;
    }

    public void AddShootAction(Action action)
    {
        m_OnShootAction += action;
    }

    public void AddBurstStartAction(Action action)
    {
        m_OnBurstStartAction += action;
    }

    public void AddOutOfBulletsAction(Action action)
    {
        m_OutOfBulletsAction += action;
    }
    public void AddDoneReloadingAction(Action action)
    {
        m_DoneReloadIngAction += action;
    }

    void OnDestroy()
    {
        // Dropping every handler releases the subscribers' references once the gun is destroyed.
        m_DoneReloadIngAction = null;
        m_OutOfBulletsAction = null;
        m_OnShootAction = null;
        m_OnBurstStartAction = null;
        m_OnReloadAction = null;
    }
}
