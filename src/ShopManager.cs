/*
 * Runs the shop screen: it switches between hero, gun and item tabs, redraws every entry's buy and
 * equip buttons each frame from GameData, and handles buying and equipping. A buy button calls
 * BuyHero, BuyGun or BuyItem, which fill the shared purchase panel and remember the chosen entry
 * and its index. The panel's confirm calls BuyProduct, which sends the purchase to the matching
 * Process method to check funds and charge the price. Equip buttons flip equip flags in GameData,
 * and the next UpdateShopInfo shows the new labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public GameObject shoppanel;
    //tab panel
    public GameObject heroList;
    public GameObject gunList;
    public GameObject itemList;

    /// <summary>
    /// The focused sprite goes on the active tab button and the hidden sprite on the other two.
    /// </summary>
    public Sprite tabFocus;
    public Sprite tabHiden;

    public GameObject heroTab;
    public GameObject gunTab;
    public GameObject itemTab;

    /// <summary>
    /// Position i in each list is also slot i in GameData and icon i in ShopSprite, so list order
    /// must match both.
    /// </summary>
    public List<ShopItem> heroDataList;
    public List<ShopItem> gunDataList;
    public List<ShopItem> itemDataList;

    /// <summary>
    /// Both are set together by BuyHero, BuyGun or BuyItem and read by BuyProduct and the Process
    /// methods. itemSelect is null until one of those runs, so BuyProduct would throw if called
    /// first.
    /// </summary>
    private ShopItem itemSelect;
    public GameObject gunPurchasePanel;
    private int currentItemIndex;

    public Text Herotext;
    public Text Guntext;
    public Text Itemtext;

    public GameObject inapdialog;
    /// <summary>
    /// Count of equipped guns, kept in PlayerPrefs under the same key so it lasts between sessions.
    /// EquipGun raises and lowers it.
    /// </summary>
    public int equipedounting = 1;


    // Start is called before the first frame update
    void Start()
    {
        // Opening on the hero tab plays a click sound at startup, because ChooseHeroTab always
        // plays one.
        ChooseHeroTab();

        // The first run seeds the stored count with 1, so the count starts at 1 before any gun is
        // equipped.
        if (!PlayerPrefs.HasKey("equipedounting")) {
            PlayerPrefs.SetInt("equipedounting", 1);
        }

        equipedounting = PlayerPrefs.GetInt("equipedounting");
    }

    // Update is called once per frame
    void Update()
    {
        // Rebuilding the shop every frame means purchases and equip changes show up without any
        // explicit refresh call.
        UpdateShopInfo();
    }

    public void QuitShop() {
        AudioManager.Instance.PlayClick();
        gameObject.SetActive(false);
    }

    public void ChooseHeroTab()
    {
         AudioManager.Instance.PlayClick();
        heroList.SetActive(true);
        gunList.SetActive(false);
        itemList.SetActive(false);

        heroTab.GetComponent<Image>().sprite = tabFocus;
        gunTab.GetComponent<Image>().sprite = tabHiden;
        itemTab.GetComponent<Image>().sprite = tabHiden;

        Herotext.color = Color.red;
        Guntext.color = Color.white;
        Itemtext.color = Color.white;

    }

    public void ChooseGunTab()
    {
         AudioManager.Instance.PlayClick();
        // Only this tab turns the shop panel on, so opening the gun tab also shows the shop.
        shoppanel.SetActive(true);
        heroList.SetActive(false);
        gunList.SetActive(true);
        itemList.SetActive(false);

        heroTab.GetComponent<Image>().sprite = tabHiden;
        gunTab.GetComponent<Image>().sprite = tabFocus;
        itemTab.GetComponent<Image>().sprite = tabHiden;

        Herotext.color = Color.white;
        Guntext.color = Color.red;
        Itemtext.color = Color.white;


    }

    public void ChooseItemTab()
    {
         AudioManager.Instance.PlayClick();
        heroList.SetActive(false);
        gunList.SetActive(false);
        itemList.SetActive(true);
        
        heroTab.GetComponent<Image>().sprite = tabHiden;
        gunTab.GetComponent<Image>().sprite = tabHiden;
        itemTab.GetComponent<Image>().sprite = tabFocus;

        Herotext.color = Color.white;
        Guntext.color = Color.white;
        Itemtext.color = Color.red;
    }

    public void UpdateShopInfo()
    {
        PurchaseMenu.instance.UpdateCoin();
        PurchaseMenu.instance.UpdateCash();

        // A GameData status of 0 means not bought, so only the buy button shows. Otherwise only
        // the equip button shows, and its label depends on the equip flag.
        for (int i = 0; i < heroDataList.Count; i++)
        {
            if (GameData.GetItemStatus("hero", i) == 0)
            {
                heroDataList[i].equipButton.SetActive(false);
                heroDataList[i].buyButton.SetActive(true);
            }
            else
            {

                heroDataList[i].equipButton.SetActive(true);
                heroDataList[i].buyButton.SetActive(false);

                if (GameData.GetEquipItemStatus("hero", i) == 0)
                {
                    heroDataList[i].equipButton.transform.Find("Text").GetComponent<Text>().text = "Select";
                }
                else
                {
                    heroDataList[i].equipButton.transform.Find("Text").GetComponent<Text>().text = "Selected";
                }
            }
        }


        for (int i = 0; i < gunDataList.Count; i++)
        {
            if (GameData.GetItemStatus("gun", i) == 0)
            {
                gunDataList[i].equipButton.SetActive(false);
                gunDataList[i].buyButton.SetActive(true);
            }
            else
            {

                gunDataList[i].equipButton.SetActive(true);
                gunDataList[i].buyButton.SetActive(false);

                if (GameData.GetEquipItemStatus("gun", i) == 0)
                {
                    gunDataList[i].equipButton.transform.Find("Text").GetComponent<Text>().text = "Equip";
                }
                else
                {
                    gunDataList[i].equipButton.transform.Find("Text").GetComponent<Text>().text = "Equipped";
                }
            }
        }


        // Items are judged by their stored count, not by a bought flag, and that count is also
        // shown as text.
        for (int i = 0; i < itemDataList.Count; i++)
        {
            itemDataList[i].valueText.text = GameData.GetValueItemStatus("item", i).ToString();

            if (GameData.GetValueItemStatus("item", i) == 0)
            {
                itemDataList[i].equipButton.SetActive(false);
                itemDataList[i].buyButton.SetActive(true);
            }
            else
            {

                // Unlike heroes and guns, an owned item keeps its buy button visible, so it can be
                // bought again.
                itemDataList[i].equipButton.SetActive(true);
                itemDataList[i].buyButton.SetActive(true);

                if (GameData.GetEquipItemStatus("item", i) == 0)
                {
                    itemDataList[i].equipButton.transform.Find("Text").GetComponent<Text>().text = "Equip";
                }
                else
                {
                    itemDataList[i].equipButton.transform.Find("Text").GetComponent<Text>().text = "Equipped";
                }
            }
        }
    }


    public void BuyGun(int _index)
    {
        AudioManager.Instance.PlayClick();
        gunPurchasePanel.SetActive(true);
        itemSelect = gunDataList[_index];

        // The same panel serves all three categories. Each Buy method overwrites the icon,
        // currency sprite, name and price shown in it.
        gunPurchasePanel.transform.Find("Item").Find("Icon").GetComponent<Image>().sprite = ShopSprite.Instance.GetGunIcon(_index);
        gunPurchasePanel.transform.Find("Item").Find("Icon").GetComponent<Image>().SetNativeSize();


        // Purchase icon 0 stands for CASH. Every other unit type gets icon 1.
        if (gunDataList[_index].currentUnitType == ShopItem.UnitType.CASH)
        {
            gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().sprite = ShopSprite.Instance.GetPurchaseIcon(0);
        }
        else
        {
            gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().sprite = ShopSprite.Instance.GetPurchaseIcon(1);
        }
        gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().SetNativeSize();


        gunPurchasePanel.transform.Find("Item").Find("name").GetComponent<Text>().text = gunDataList[_index].itemName;
        gunPurchasePanel.transform.Find("cashValue").GetComponent<Text>().text = gunDataList[_index].unitValue.ToString();
        // This index is later used against gunDataList, because BuyProduct sends GUN entries to
        // ProcessBuyGun.
        currentItemIndex = _index;
    }

    public void BuyItem(int _index)
    {
        AudioManager.Instance.PlayClick();
        gunPurchasePanel.SetActive(true);
        itemSelect = itemDataList[_index];

        gunPurchasePanel.transform.Find("Item").Find("Icon").GetComponent<Image>().sprite = ShopSprite.Instance.GetItemIcon(_index);
        gunPurchasePanel.transform.Find("Item").Find("Icon").GetComponent<Image>().SetNativeSize();

        if (itemDataList[_index].currentUnitType == ShopItem.UnitType.CASH)
        {
            gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().sprite = ShopSprite.Instance.GetPurchaseIcon(0);
        }
        else
        {
            gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().sprite = ShopSprite.Instance.GetPurchaseIcon(1);
        }
        gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().SetNativeSize();


        gunPurchasePanel.transform.Find("Item").Find("name").GetComponent<Text>().text = itemDataList[_index].itemName;
        gunPurchasePanel.transform.Find("cashValue").GetComponent<Text>().text = itemDataList[_index].unitValue.ToString();
        currentItemIndex = _index;
    }


    public void BuyHero(int _index)
    {
        AudioManager.Instance.PlayClick();
        gunPurchasePanel.SetActive(true);
        itemSelect = heroDataList[_index];

        gunPurchasePanel.transform.Find("Item").Find("Icon").GetComponent<Image>().sprite = ShopSprite.Instance.GetHeroIcon(_index);
        gunPurchasePanel.transform.Find("Item").Find("Icon").GetComponent<Image>().SetNativeSize();

        if (heroDataList[_index].currentUnitType == ShopItem.UnitType.CASH)
        {
            gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().sprite = ShopSprite.Instance.GetPurchaseIcon(0);
        }
        else
        {
            gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().sprite = ShopSprite.Instance.GetPurchaseIcon(1);
        }
        gunPurchasePanel.transform.Find("CashIcon").GetComponent<Image>().SetNativeSize();


        gunPurchasePanel.transform.Find("Item").Find("name").GetComponent<Text>().text = heroDataList[_index].itemName;
        gunPurchasePanel.transform.Find("cashValue").GetComponent<Text>().text = heroDataList[_index].unitValue.ToString();
        currentItemIndex = _index;
    }

    public void EndBuy()
    {
        AudioManager.Instance.PlayClick();
        gunPurchasePanel.SetActive(false);
    }

    /// <summary>
    /// Toggles the gun's equip flag and keeps the equipped count in step. For example, starting
    /// from 1, equipping gives 2, and two unequips bring it to 0, which clears isWeaponHaving on
    /// the map menu.
    /// </summary>
    public void EquipGun(int _index)
    {
        AudioManager.Instance.PlayClick();
        if (GameData.GetEquipItemStatus("gun", _index) == 0)
        {
            GameData.EquipItem("gun", _index, 1);
            MapMenu.instance.isWeaponHaving = true;
            equipedounting = equipedounting + 1;
            PlayerPrefs.SetInt("equipedounting", equipedounting);
        }
        else
        {
            GameData.EquipItem("gun", _index, 0);
            equipedounting = equipedounting - 1;
            if (equipedounting == 0)
            {
                MapMenu.instance.isWeaponHaving = false;
            }
            PlayerPrefs.SetInt("equipedounting", equipedounting);
        }
    }

    public void EquipItem(int _index)
    {
        AudioManager.Instance.PlayClick();
        // Items toggle freely, and equipping one has no effect on any other item.
        if (GameData.GetEquipItemStatus("item", _index) == 0)
        {
            GameData.EquipItem("item", _index, 1);
        }
        else
        {
            GameData.EquipItem("item", _index, 0);
        }
    }

    public void EquipHero(int _index)
    {
        AudioManager.Instance.PlayClick();
        // Only heroes 0 and 1 are handled. Selecting one unequips the other, so at most one of the
        // two is selected. Picking an already selected hero, or any other index, changes nothing.
        if (_index == 0)
        {
            if (GameData.GetEquipItemStatus("hero", _index) == 0)
            {
                GameData.EquipItem("hero", 0, 1);
                GameData.EquipItem("hero", 1, 0);
            }
        }

        if (_index == 1)
        {
            if (GameData.GetEquipItemStatus("hero", _index) == 0)
            {
                GameData.EquipItem("hero", 1, 1);
                GameData.EquipItem("hero", 0, 0);
            }
        }
    }

    public void BuyProduct()
    {
        AudioManager.Instance.PlayClick();

        // Dispatches on the type stored in the entry rather than on the tab, so the index saved by
        // the Buy method must belong to the same list.
        if (itemSelect.currentItemType == ShopItem.ItemType.GUN)
        {
            ProcessBuyGun();
        }
        else if (itemSelect.currentItemType == ShopItem.ItemType.BOOST)
        {
            ProcessBuyItem();
        }
        else if (itemSelect.currentItemType == ShopItem.ItemType.HERO)
        {
            ProcessBuyHero();
        }
    }

    public void ProcessBuyHero()
    {
        AudioManager.Instance.PlayClick();
        // The pattern is the same for all three Process methods: if the balance is at least the
        // price, mark the slot bought, subtract the price by adding its negative, and close the
        // panel. Otherwise open the in-app purchase dialog and leave the panel open. A unit type
        // other than CASH or COIN does nothing.
        if (heroDataList[currentItemIndex].currentUnitType == ShopItem.UnitType.CASH)
        {
            if (GameData.GetCash() >= heroDataList[currentItemIndex].unitValue)
            {
                GameData.BuyItem("hero", currentItemIndex, 1);
                GameData.AddCash(-heroDataList[currentItemIndex].unitValue);
                EndBuy();
            }
            else
            {
                Debug.Log("no enough cash");
                inapdialog.SetActive(true);
            }
        }
        else if (heroDataList[currentItemIndex].currentUnitType == ShopItem.UnitType.COIN)
        {
            // For example, with a price of 500 and 600 coins, the hero is bought and 100 coins
            // remain. With 400 coins, the dialog opens instead.
            if (GameData.GetCoin() >= heroDataList[currentItemIndex].unitValue)
            {
                GameData.BuyItem("hero", currentItemIndex, 1);
                GameData.AddCoin(-heroDataList[currentItemIndex].unitValue);
                EndBuy();
            }
            else
            {
                Debug.Log("no enough coin");
                inapdialog.SetActive(true);
            }
        }
    }

    public void ProcessBuyGun()
    {
        AudioManager.Instance.PlayClick();
        if (gunDataList[currentItemIndex].currentUnitType == ShopItem.UnitType.CASH)
        {
            if (GameData.GetCash() >= gunDataList[currentItemIndex].unitValue)
            {
                GameData.BuyItem("gun", currentItemIndex, 1);
                GameData.AddCash(-gunDataList[currentItemIndex].unitValue);
                EndBuy();
            }
            else
            {
                Debug.Log("no enough cash");
                inapdialog.SetActive(true);
            }
        }
        else if (gunDataList[currentItemIndex].currentUnitType == ShopItem.UnitType.COIN)
        {
            if (GameData.GetCoin() >= gunDataList[currentItemIndex].unitValue)
            {
                GameData.BuyItem("gun", currentItemIndex, 1);
                GameData.AddCoin(-gunDataList[currentItemIndex].unitValue);
                EndBuy();
            }
            else
            {
                Debug.Log("no enough coin");
                inapdialog.SetActive(true);
            }
        }
    }

    public void ProcessBuyItem()
    {
        AudioManager.Instance.PlayClick();
        if (itemDataList[currentItemIndex].currentUnitType == ShopItem.UnitType.CASH)
        {
            if (GameData.GetCash() >= itemDataList[currentItemIndex].unitValue)
            {
                GameData.BuyItem("item", currentItemIndex, 1);
                GameData.AddCash(-itemDataList[currentItemIndex].unitValue);
                // After charging, the boost's stored count goes up by one, which makes
                // UpdateShopInfo treat it as owned and show its equip button.
                GameData.SetValueItem("item", currentItemIndex, 1);
                EndBuy();
            }
            else
            {
                inapdialog.SetActive(true);
            }
        }
        else if (itemDataList[currentItemIndex].currentUnitType == ShopItem.UnitType.COIN)
        {
            if (GameData.GetCoin() >= itemDataList[currentItemIndex].unitValue)
            {
                GameData.BuyItem("item", currentItemIndex, 1);
                GameData.AddCoin(-itemDataList[currentItemIndex].unitValue);
                GameData.SetValueItem("item", currentItemIndex, 1);
                EndBuy();
            }
            else
            {
                inapdialog.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Generic close handler: hides whatever object the UI event passes in, after the click sound.
    /// </summary>
    public void hidegmobgt(GameObject hidigmobgt)
    {
        AudioManager.Instance.PlayClick();
        hidigmobgt.SetActive(false);
    }
}
