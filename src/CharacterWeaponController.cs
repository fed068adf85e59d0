using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hero's weapons: the guns equipped in the shop, then the melee weapon (gunIndex -1). While the
/// fire button is held it shoots the current gun's bullets, one each fireRate seconds, as long as
/// its ammo lasts, or swings the melee weapon.
/// </summary>
public class CharacterWeaponController : MonoBehaviour
{
    [System.Serializable]
    public class Weapon
    {
        // ShopSprite's gun icon and AudioManager's gun sound; -1 for the melee weapon.
        public int gunIndex;
        public GameObject bullet;
        public int maxBullet;
        public int currentBullet;
        public float fireRate = 0.2f;
        public bool twoHands;
    }

    public Weapon[] weapons;
    public Transform firePoint;
    public GameObject meleeObject;
    public Weapon currentWeapon;

    private List<Weapon> equipedWeapons = new List<Weapon>();
    private int weaponIndex;
    private bool isFiring;
    private float nextFire;
    private ButtonHandleEvent fireButton;
    private Animator animator;

    void Awake()
    {
        animator = GetComponent<Animator>();
        animator.GetBehaviour<SMBPlayerAttack>().weaponObject = meleeObject;
        foreach (Weapon weapon in weapons)
        {
            if (weapon.gunIndex < 0 || GameData.GetEquipItemStatus("gun", weapon.gunIndex) == 1)
            {
                weapon.currentBullet = weapon.maxBullet;
                equipedWeapons.Add(weapon);
            }
        }
        currentWeapon = equipedWeapons[0];
    }

    void Start()
    {
        SelectWeapon(0);
    }

    void OnEnable()
    {
        fireButton = FindObjectOfType<ButtonHandleEvent>();
        if (fireButton != null && fireButton.typeHanle == HandleButon.FIRE)
        {
            fireButton.OnHandleEventEnter += StartFire;
            fireButton.OnHandleEventExit += StopFire;
        }
    }

    void OnDisable()
    {
        if (fireButton != null)
        {
            fireButton.OnHandleEventEnter -= StartFire;
            fireButton.OnHandleEventExit -= StopFire;
        }
        isFiring = false;
    }

    void StartFire()
    {
        isFiring = true;
    }

    void StopFire()
    {
        isFiring = false;
    }

    void Update()
    {
        if (isFiring && Time.time >= nextFire)
        {
            nextFire = Time.time + currentWeapon.fireRate;
            Fire();
        }
    }

    void Fire()
    {
        if (currentWeapon.gunIndex < 0)
        {
            animator.SetTrigger("Attack");
            AudioManager.Instance.BasketStick();
        }
        else if (currentWeapon.currentBullet > 0)
        {
            currentWeapon.currentBullet--;
            // Bullets fly along their -right, so they are turned round while the hero faces right.
            SmartPool.Spawn(currentWeapon.bullet, firePoint.position, Quaternion.Euler(0, transform.localScale.x < 0 ? 180 : 0, 0));
            AudioManager.Instance.PlayGunSound(currentWeapon.gunIndex);
        }
        else
        {
            AudioManager.Instance.OutOfAmmo();
        }
    }

    public void SwitchWeapon()
    {
        SelectWeapon((weaponIndex + 1) % equipedWeapons.Count);
    }

    void SelectWeapon(int index)
    {
        weaponIndex = index;
        currentWeapon = equipedWeapons[index];
        animator.GetBehaviour<SetStateSMB>().weaponSelectIndex = currentWeapon.gunIndex;
        TommyArmController arm = GetComponentInChildren<TommyArmController>();
        if (currentWeapon.twoHands)
        {
            arm.ChangeToTwoHand();
        }
        else
        {
            arm.ChangeToOneHand();
        }
    }

    /// <summary>
    /// Adds that share of each gun's full ammo, up to full; 1 fills every gun.
    /// </summary>
    public void ReLoadBullet(float share)
    {
        foreach (Weapon weapon in equipedWeapons)
        {
            weapon.currentBullet = Mathf.Min(weapon.maxBullet, weapon.currentBullet + Mathf.RoundToInt(weapon.maxBullet * share));
        }
    }
}
