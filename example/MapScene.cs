// Scene 2, the map of twenty missions and the shop.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ShopItem;

public static partial class Scenes
{
    /// <summary>
    /// HomeManager keeps the map menu, which starts inactive. Host finds objects by name only while
    /// they are active, so nothing here can be clicked until mapMenu is switched on.
    /// </summary>
    static void Map()
    {
        HomeManager home = Obj("HomeManager").AddComponent<HomeManager>();
        GameObject canvas = Ui("MapCanvas", null);
        canvas.AddComponent<Canvas>();
        GameObject menu = home.mapMenu = Ui("MapMenu", canvas, false);
        MapMenu map = menu.AddComponent<MapMenu>();
        // The arrow script (buttonhide), the store script (Purchase) and MapMenu all share the
        // MapMenu object.
        buttonhide arrows = menu.AddComponent<buttonhide>();
        Purchase store = menu.AddComponent<Purchase>();
        GameObject shopPanel = map.shopPanel = Ui("ShopPanel", menu, false);
        ShopManager shop = shopPanel.AddComponent<ShopManager>();

        map.missionElement = new GameObject[20];
        // The twenty missions fill a grid of 5 columns and 4 rows, 200 apart across from x -400
        // and 150 apart down from y 300. For example, i = 7 gives column 2 and row 1, which is (0,
        // 150). Each starts with its Button disabled, which Host.Click refuses, and its image
        // dimmed to half grey.
        for (int i = 0; i < 20; i++)
        {
            GameObject b = map.missionElement[i] = Button("Mission" + (i + 1), menu, map);
            b.transform.localPosition = new Vector3(i % 5 * 200 - 400, 300 - i / 5 * 150, 0);
            b.GetComponent<Button>().enabled = false;
            b.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 1);
        }
        arrows.lprvew = Button("LevelPrev", menu, arrows);
        arrows.lnext = Button("LevelNext", menu, arrows);
        Button("ShopButton", menu, map);
        Button("BackButton", menu, map);

        GameObject wallet = Ui("Wallet", menu);
        PurchaseMenu purse = wallet.AddComponent<PurchaseMenu>();
        purse.coinValue = Label("Coins", wallet);
        purse.cashValue = Label("Cash", wallet);
        Button("AddCoins", wallet, store);
        Button("AddCash", wallet, store);

        // The mission info panel is shared by MapMenu and Purchase. Its close button is wired to
        // ShopManager, not MapMenu.
        GameObject info = map.gameplaypanel = store.gameplaypanel = Ui("MissionInfo", menu, false);
        map.missionLabel = Label("MissionLabel", info);
        map.missionShortInfo = Label("MissionShort", info);
        map.missionLongInfo = Label("MissionLong", info);
        map.playButton = Button("PlayMission", info, map);
        Button("CloseInfo", info, shop);

        map.gunpupop = Ui("GunPopup", menu, false);
        Label("GunPopupText", map.gunpupop, "Equip a gun first");
        Button("GunShop", map.gunpupop, shop);
        Button("ClosePopup", map.gunpupop, shop);

        map.loadingBar = Ui("LoadingBar", menu, false);
        // The loading fill starts empty, at fillAmount 0.
        map.fullBar = Picture("LoadingFill", map.loadingBar, "LoadingFill");
        map.fullBar.fillAmount = 0;

        // The in-app store: the purchase panel of MapMenu, PurchaseMenu and Purchase.
        GameObject panel = map.purchasePanel = purse.purchasePanel = store.purchasepanel = Ui("PurchasePanel", menu, false);
        InApp_NoAds inApp = panel.AddComponent<InApp_NoAds>();
        inApp.CoinText = purse.coinValue;
        inApp.DiamondText = purse.cashValue;
        inApp.noAdsButton = Button("NoAdsButton", panel, inApp);
        // The coin page starts visible and the diamond page hidden. Pack sizes appear only in the
        // button names, such as Coin200 or Diamond1000, and every pack button is wired to
        // InApp_NoAds.
        store.coinPanel = Ui("CoinPage", panel);
        store.DiamondPanel = Ui("DiamondPage", panel, false);
        foreach (int n in new[] { 200, 500, 800, 1200, 1800, 2800 }) Button("Coin" + n, store.coinPanel, inApp);
        foreach (int n in new[] { 10, 25, 60, 150, 400, 1000 }) Button("Diamond" + n, store.DiamondPanel, inApp);
        Button("CloseStore", panel, store);

        shop.shoppanel = shopPanel;
        shop.tabFocus = new Sprite("TabFocus");
        shop.tabHiden = new Sprite("TabHidden");
        // Each tab is one nested call: the tab button goes to heroTab and similar fields, and its
        // label Text to Herotext and similar fields.
        shop.Herotext = Label("HeroLabel", shop.heroTab = Button("HeroTab", shopPanel, shop), "Heroes");
        shop.Guntext = Label("GunLabel", shop.gunTab = Button("GunTab", shopPanel, shop), "Guns");
        shop.Itemtext = Label("ItemLabel", shop.itemTab = Button("ItemTab", shopPanel, shop), "Items");
        Button("CloseShop", shopPanel, shop);
        UnitType coin = UnitType.COIN, cash = UnitType.CASH;
        shop.heroList = arrows.plyrpnl = Ui("HeroList", shopPanel);
        // Prices pair with units by index: Tommy costs 0 coins and Marry 50 cash. For guns,
        // Pistol, Uzi and Shotgun cost 0, 300 and 600 coins, and Rocket 40 cash. Boosts cost 100,
        // 150 and 200 coins.
        shop.heroDataList = Rows(shop, shop.heroList, ItemType.HERO, new[] { "Tommy", "Marry" }, new[] { 0, 50 }, coin, cash);
        arrows.playprv = Button("HeroPrev", shop.heroList, arrows);
        arrows.plyrnxt = Button("HeroNext", shop.heroList, arrows);
        shop.gunList = arrows.gunpanel = Ui("GunList", shopPanel);
        shop.gunDataList = Rows(shop, shop.gunList, ItemType.GUN, Guns, new[] { 0, 300, 600, 40 }, coin, coin, coin, cash);
        arrows.gunprv = Button("GunPrev", shop.gunList, arrows);
        arrows.gunnxt = Button("GunNext", shop.gunList, arrows);
        shop.itemList = arrows.itempanel = Ui("ItemList", shopPanel);
        shop.itemDataList = Rows(shop, shop.itemList, ItemType.BOOST, Boosts, new[] { 100, 150, 200 }, coin, coin, coin);
        arrows.itmprv = Button("ItemPrev", shop.itemList, arrows);
        arrows.itmnxt = Button("ItemNext", shop.itemList, arrows);
        // Every "previous" arrow starts not interactable, while the "next" arrows stay on.
        foreach (GameObject prev in new[] { arrows.lprvew, arrows.playprv, arrows.gunprv, arrows.itmprv })
            prev.GetComponent<Button>().interactable = false;

        // The gun purchase panel starts hidden; its icon and text children are kept in no field.
        GameObject buy = shop.gunPurchasePanel = Ui("GunPurchasePanel", shopPanel, false);
        GameObject item = Ui("Item", buy);
        Picture("Icon", item);
        Label("name", item);
        Picture("CashIcon", buy);
        Label("cashValue", buy);
        Button("ConfirmBuy", buy, shop);
        Button("CancelBuy", buy, shop);

        shop.inapdialog = Ui("TopUpDialog", shopPanel, false);
        Label("TopUpText", shop.inapdialog, "Not enough coins or cash");
        Button("CloseTopUp", shop.inapdialog, shop);
    }

    // One row per name: its icon, value text (the price; a boost's count), equip and buy buttons.
    static List<ShopItem> Rows(ShopManager shop, GameObject list, ItemType type, string[] names, int[] prices, params UnitType[] units)
    {
        // The row kind comes from the list's name, "HeroList" giving "Hero". Rows sit 150 apart (y
        // 0, -150, -300), with names such as HeroValue1 and HeroEquip1. The names, prices and
        // units arrays must be at least as long as names, or indexing throws.
        string kind = list.name.Replace("List", "");
        var rows = new List<ShopItem>();
        for (int i = 0; i < names.Length; i++)
        {
            GameObject row = Ui(kind + i, list, true, 0, -150 * i);
            // The icon uses the item's own name as its sprite, such as "Tommy" or "Rocket".
            Picture(kind + "Icon" + i, row, names[i]);
            var r = new ShopItem { itemName = names[i], unitValue = prices[i], currentUnitType = units[i], currentItemType = type };
            r.valueText = Label(kind + "Value" + i, row, prices[i].ToString());
            // The equip button gets an empty label, and the buy button's label is "Buy".
            Label("Text", r.equipButton = Button(kind + "Equip" + i, row, shop));
            Label("Text", r.buyButton = Button(kind + "Buy" + i, row, shop), "Buy");
            rows.Add(r);
        }
        return rows;
    }
}
