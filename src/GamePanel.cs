/*
 * Drives the in-game HUD every frame: health bar, current gun and ammo, selected consumable item
 * and mission progress. It also runs a once-per-second countdown seeded from missionTotalTarget.
 * When that countdown ends in a defense or default-type mission, or when run distance reaches the
 * target, it calls HelicopterAppear once. Equipped items are collected into _itemList. ChangeItem
 * steps through that list, and UseItem applies an item and rebuilds the list when its stack is
 * gone. Shared state comes from MissionManager.missionData and the player object Scripts._tommy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour {
    public Image weapponIcon;
    public Text bulletTotalRemain;
    public Image itemIcon;
    public Text itemTotalRemain;
    public Image targetIcon;
    public Text targetTotalRemain;
    public Image healthBar;
    /// <summary>
    /// Seeded from missionTotalTarget, so for defense missions that value is the number of seconds
    /// to count down.
    /// </summary>
    int _currentTimer;
    int _currentDistance;
    float _secondTimer;
    /// <summary>
    /// Latches after the first HelicopterAppear call so the helicopter is summoned only once per
    /// panel.
    /// </summary>
    bool endGame;
    CharacterWeaponController _weaponController;
    //------------------------
    int currenItem;
    List<int> _itemList = new List<int>();

    //------------------------
    public GameObject gameovers;

    void Start() {
        _currentTimer = MissionManager.missionData.missionTotalTarget;
        _secondTimer = 0f;
        endGame = false;
        targetIcon.sprite = MisionSprite.Instance.GetMissionIcon(MissionManager.missionData.targetName);
        _weaponController = Scripts._tommy.gameObject.GetComponent<CharacterWeaponController>();
        LoadActiveItem();
    }

    void Update() {
        UpdateHealth();
        UpdateGun();
        UpdateItem();
        TargetMissionProgress();
        _secondTimer += Time.deltaTime;
        // The countdown is held while the gameovers panel is active in the hierarchy, and it stops
        // at zero.
        if (_secondTimer >= 1f && _currentTimer > 0 && !gameovers.activeInHierarchy) {
            _secondTimer = 0f;
            _currentTimer--;
        }

        //----------------
        if (!endGame && _currentTimer <= 0)
        {
            // The enum's default (zero) value is handled the same as DEFENSE, here and in
            // TargetMissionProgress.
            if (MissionManager.missionData.currentMissionType == MissionData.MISSION_TYPE.DEFENSE || MissionManager.missionData.currentMissionType == default(MissionData.MISSION_TYPE))
            {
                endGame = true;
                Scripts.levelScript.HelicopterAppear();
            }
        }

        // _currentDistance is set only for RUN_DISTANCE missions, by TargetMissionProgress earlier
        // in this same Update.
        if (!endGame && _currentDistance >= MissionManager.missionData.missionTotalTarget)
        {
            endGame = true;
            Scripts.levelScript.HelicopterAppear();
        }
    }

    /// <summary>
    /// Checks item slots 0 to 2 in order and selects the lowest equipped one. currenItem stays -1
    /// when none are equipped, which makes UpdateItem hide the icon.
    /// </summary>
    private void LoadActiveItem()
    {
        currenItem = -1;
        for (int i = 0; i < 3; i++)
        {
            if (GameData.GetEquipItemStatus("item", i) == 1)
            {
                _itemList.Add(i);
            }
        }

        if (_itemList.Count > 0)
        {
            currenItem = _itemList[0];
        }
    }

    private void UpdateItem()
    {
        if (currenItem >= 0)
        {
            itemIcon.sprite = ShopSprite.Instance.GetItemIcon(currenItem);
            itemIcon.SetNativeSize();
            itemTotalRemain.text = GameData.GetValueItemStatus("item", currenItem).ToString();
        }
        else
        {
            itemIcon.enabled = false;
            itemTotalRemain.text = string.Empty;
        }
    }

    public void ChangeItem(int _next)
    {
        // The selection moves by _next only while it stays inside the list, so it stops at either
        // end instead of wrapping. Example: with list [0,2] and item 2 selected, a step of 1 keeps
        // item 2 and a step of -1 selects item 0.
        if (_itemList.Count >= 2)
        {
            int _tmpIndex = _itemList.IndexOf(currenItem);
            if ((_tmpIndex < _itemList.Count - 1 && _next > 0) || (_tmpIndex > 0 && _next < 0))
            {
                _tmpIndex += _next;
            }
            currenItem = _itemList[_tmpIndex];
        }
    }

    /// <summary>
    /// Item 0 refills bullets, item 1 turns on the coin magnet and item 2 restores health. A count
    /// above zero then goes down by one, so one use spends one boost of the stack.
    /// </summary>
    public void UseItem()
    {
        if (currenItem == 0)
        {
            _weaponController.ReLoadBullet(1f);
        }
        else if (currenItem == 1)
        {
            Scripts._tommy.magnetCoin = true;
        }
        else if (currenItem == 2)
        {
            Scripts._tommy.ReLoadHealth();
        }
        // Any positive count is written back as 0, so the check below then finds zero and removes
        // the item.
        if (GameData.GetValueItemStatus("item", currenItem) > 0)
        {
            GameData.SetValueItem("item", currenItem, 0);
        }

        // After the used item is unbought and unequipped, rebuilding the list selects the next
        // equipped item, or -1 if none remain.
        if (GameData.GetValueItemStatus("item", currenItem) == 0)
        {
            GameData.BuyItem("item", currenItem, 0);
            GameData.EquipItem("item", currenItem, 0);

            _itemList.Clear();
            LoadActiveItem();
        }
    }

    private void UpdateGun()
    {
        // A negative gunIndex leaves the previous icon and bullet count on screen.
        if (_weaponController.currentWeapon.gunIndex >= 0)
        {
            weapponIcon.sprite = ShopSprite.Instance.GetGunIcon(_weaponController.currentWeapon.gunIndex);
            weapponIcon.SetNativeSize();
            bulletTotalRemain.text = _weaponController.currentWeapon.currentBullet.ToString();
        }
    }

    private void UpdateHealth()
    {
        if (Scripts._tommy.healthController.CurrentHealth != 0)
        {
            // Fill is current over max health; for example, 30 of 120 gives 0.25.
            healthBar.fillAmount = (float)Scripts._tommy.healthController.CurrentHealth / (float)Scripts._tommy.healthController.MaxHealth;
        }
        else
        {
            healthBar.fillAmount = 0f;
        }
    }

    private void TargetMissionProgress()
    {
        if (MissionManager.missionData.currentMissionType == MissionData.MISSION_TYPE.DESTROY_TARGET)
        {
            // Shows kills against the goal, for example "3/10".
            targetTotalRemain.text = (MissionManager.targetProgress + "/" + MissionManager.missionData.missionTotalTarget);
        }
        else if (MissionManager.missionData.currentMissionType == MissionData.MISSION_TYPE.DEFENSE || MissionManager.missionData.currentMissionType == default(MissionData.MISSION_TYPE))
        {
            targetTotalRemain.text = _currentTimer.ToString();
        }
        else if(MissionManager.missionData.currentMissionType == MissionData.MISSION_TYPE.RUN_DISTANCE)
        {
            // Distance is the player's x position floored, and counts as 0 left of the origin; for
            // example, x = 57.8 shows "57/target".
            if(Scripts._tommy.gameObject.transform.position.x >= 0)
            {
                _currentDistance = Mathf.FloorToInt(Scripts._tommy.gameObject.transform.position.x);
            }
            else
            {
                _currentDistance = 0;
            }
            targetTotalRemain.text = _currentDistance.ToString() + "/" + MissionManager.missionData.missionTotalTarget;
        }
    }

    public void SwapWeapon()
    {
        _weaponController.SwitchWeapon();
    }
}
