/*
 * Checks the map and the shop in scene 2, which every test enters from home through the
 * constructor. Tests write PlayerPrefs directly to set up saved progress, owned items and the
 * wallet. They then either reenter the map so it reads those values again, or wait a moment for
 * open panels to follow. Assertions read button state, sprite names, texts and PlayerPrefs keys.
 * Store requests succeed or fail according to a paid flag on the billing class.
 */
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.PlayerPrefs;
using static UnityEngine.SceneManagement.SceneManager;

// Jobs 7 to 16: the map and the shop (scene 2), entered from home as a player does.
public class MapTests : GameTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test begins on a freshly entered map.
    /// The 0.1 s wait lets the scene load.
    /// </summary>
    public MapTests() { Run("click PlayButton gameStartmethod", "wait 0.1"); }

    /// <summary>
    /// Going home and back starts the map scene again and makes it read PlayerPrefs afresh. This is
    /// how values written by a test take effect.
    /// </summary>
    void Reenter() { Run("click BackButton backmenu", "click PlayButton gameStartmethod", "wait 0.1"); }
    static bool On(string name) { return Find(name).activeSelf; }
    /// <summary>
    /// Shop buttons hold their caption in a child named Text.
    /// </summary>
    static string Caption(string button) { return Find(button).transform.Find("Text").GetComponent<Text>().text; }

    [Fact]
    public void FirstVisit()
    {
        // The first visit writes these seven keys as 1: gun 0 and hero 0 owned and equipped, one
        // level unlocked, and level 1 current.
        foreach (string key in new[] { "gun_0", "equip_gun_0", "hero_0", "equip_hero_0", "UnlockLevels", "CurrentLevel", "equipedounting" })
            Assert.Equal(1, GetInt(key));
        Assert.True(Find<Button>("Mission1").enabled);
        Assert.Equal(Color.white, Find<Image>("Mission1").color);
        Assert.NotEqual(Color.white, Find<Image>("Mission2").color);
        // A locked mission keeps a disabled, tinted button. Run reports the click as blocked
        // instead of calling the handler.
        Assert.Contains("Mission2: its button is off", Run("click Mission2 LoadMissionInfo 2"));

        // The 0 written to equip_gun_0 survives reentry, so the defaults are written on the first
        // visit only. With UnlockLevels at 3, missions 1 to 3 are enabled and mission 4 is not.
        SetInt("equip_gun_0", 0);
        SetInt("UnlockLevels", 3);
        Reenter();
        Assert.Equal(0, GetInt("equip_gun_0"));
        Assert.True(Find<Button>("Mission3").enabled);
        Assert.False(Find<Button>("Mission4").enabled);
        NoErrors();
    }

    [Fact]
    public void MissionInfoOrGunPopup()
    {
        // Unlocking 20 levels makes mission 12 clickable. Its panel shows the label and both goal
        // texts, with the padding spaces of the short text included, and saves 12 as CurrentLevel.
        SetInt("UnlockLevels", 20);
        Reenter();
        Run("click Mission12 LoadMissionInfo 12");
        Assert.True(On("MissionInfo"));
        Assert.Equal("Mission 12", Find<Text>("MissionLabel").text);
        Assert.Equal(" Find and destroy 5 fuel tanks ", Find<Text>("MissionShort").text);
        Assert.Equal("Search fuel tanks and destroy them to complete the mission", Find<Text>("MissionLong").text);
        Assert.Equal(12, GetInt("CurrentLevel"));

        // With equipedounting at 0, a mission click opens the gun popup instead of the mission
        // info.
        SetInt("equipedounting", 0);
        Reenter();
        Run("click Mission3 LoadMissionInfo 3");
        Assert.True(On("GunPopup"));
        Assert.False(On("MissionInfo"));
        NoErrors();
    }

    [Fact]
    public void PlayAndBack()
    {
        // While the mission info is open, Escape keeps the map. Once the info is closed, Escape
        // goes home to scene 1, as the back button also does.
        Run("key Escape", "click Wallet ShowPurchasePanel", "click Mission1 LoadMissionInfo 1", "key Escape");
        Assert.Equal(2, GetActiveScene().buildIndex);
        Run("click CloseInfo hidegmobgt MissionInfo", "key Escape");
        Assert.Equal(1, GetActiveScene().buildIndex);
        Run("click PlayButton gameStartmethod", "wait 0.1", "click BackButton backmenu");
        Assert.Equal(1, GetActiveScene().buildIndex);

        // Play saves the mission as CurrentMission and shows a loading bar. After 3 s the bar is
        // expected to be between 0.3 and 0.6 full. After 4 s more it is full and the game scene,
        // index 3, has loaded.
        Run("click PlayButton gameStartmethod", "wait 0.1", "click Mission1 LoadMissionInfo 1", "click PlayMission Play", "wait 3");
        Image bar = Find<Image>("LoadingFill");
        Assert.Equal(1, GetInt("CurrentMission"));
        Assert.True(On("LoadingBar"));
        Assert.InRange(bar.fillAmount, 0.3f, 0.6f);
        Run("wait 4");
        Assert.InRange(bar.fillAmount, 0.999f, 1.001f);
        Assert.Equal(3, GetActiveScene().buildIndex);
    }

    [Fact]
    public void ShopTabsAndPanels()
    {
        // Opening the shop hides both the mission info and the purchase panel opened before it.
        Run("click Mission1 LoadMissionInfo 1", "click Wallet ShowPurchasePanel", "click ShopButton OpenShop");
        Assert.True(On("ShopPanel"));
        Assert.False(On("MissionInfo") || On("PurchasePanel"));
        string[] tabs = { "Gun", "Item", "Hero" };
        foreach (string tab in tabs)
        {
            // Handler names follow the tab, so Gun gives ChooseGunTab. Only the chosen tab's list
            // is shown, with the focus sprite and a red label; the other tabs get the hidden
            // sprite and a white label.
            Run("click " + tab + "Tab Choose" + tab + "Tab");
            foreach (string other in tabs)
            {
                Assert.Equal(other == tab, On(other + "List"));
                Assert.Equal(other == tab ? "TabFocus" : "TabHidden", Find<Image>(other + "Tab").sprite.name);
                Assert.Equal(other == tab ? Color.red : Color.white, Find<Text>(other + "Label").color);
            }
        }
        Run("click CloseShop QuitShop");
        Assert.False(On("ShopPanel"));
        // OpenSetting on the map menu closes both the shop and the purchase panel.
        Run("click ShopButton OpenShop", "click Wallet ShowPurchasePanel", "click MapMenu OpenSetting");
        Assert.False(On("ShopPanel") || On("PurchasePanel"));
        NoErrors();
    }

    [Fact]
    public void ShopRowsFollowTheSavedState()
    {
        Run("click ShopButton OpenShop");
        // These prefs are changed while the shop is already open. The 0.1 s wait is enough for its
        // rows and wallet texts to follow them.
        foreach (string key in new[] { "hero_1", "gun_2", "equip_item_1" }) SetInt(key, 1);
        SetInt("value_item_1", 2);
        SetInt("Coin", 120);
        SetInt("Cash", 7);
        Run("wait 0.1");
        // Hero 0 is equipped by default, so it reads Selected, while hero 1 is owned and reads
        // Select. Guns use Equipped and Equip in the same way.
        Assert.Equal("Selected", Caption("HeroEquip0"));
        Assert.Equal("Select", Caption("HeroEquip1"));
        Assert.Equal("Equipped", Caption("GunEquip0"));
        Assert.Equal("Equip", Caption("GunEquip2"));
        Assert.Equal("Equipped", Caption("ItemEquip1"));
        // Owned rows hide their buy button, and rows not owned hide their equip button. Items keep
        // a buy button even when equipped, and ItemValue1 shows the stock of 2.
        Assert.False(On("HeroBuy0") || On("GunEquip1") || On("GunBuy2") || On("ItemEquip0"));
        Assert.True(On("GunBuy1") && On("ItemBuy1"));
        Assert.Equal("2", Find<Text>("ItemValue1").text);
        Assert.Equal("120", Find<Text>("Coins").text);
        Assert.Equal("7", Find<Text>("Cash").text);
        NoErrors();
    }

    [Fact]
    public void Buying()
    {
        // BuyGun 1 fills the confirm panel with the Uzi's icon, its name and a coin price of 300.
        Run("click ShopButton OpenShop", "click GunTab ChooseGunTab", "click GunBuy1 BuyGun 1");
        Assert.Equal("Uzi", Find<Image>("Icon").sprite.name);
        Assert.Equal("Uzi", Find<Text>("name").text);
        Assert.Equal("300", Find<Text>("cashValue").text);
        Assert.Equal("CoinIcon", Find<Image>("CashIcon").sprite.name);
        // With no coins, confirming opens the top-up dialog, keeps the purchase panel open and
        // gives nothing.
        Run("click ConfirmBuy BuyProduct");
        Assert.True(On("TopUpDialog") && On("GunPurchasePanel"));
        Assert.Equal(0, GetInt("gun_1"));

        // 350 coins less the 300 price leaves 50.
        SetInt("Coin", 350);
        Run("click CloseTopUp hidegmobgt TopUpDialog", "click ConfirmBuy BuyProduct");
        Assert.Equal(1, GetInt("gun_1"));
        Assert.Equal(50, GetInt("Coin"));

        // Hero 1 is priced in cash: 60 less the 10 left means it costs 50.
        SetInt("Cash", 60);
        Run("click HeroTab ChooseHeroTab", "click HeroBuy1 BuyHero 1");
        Assert.Equal("CashIcon", Find<Image>("CashIcon").sprite.name);
        Run("click ConfirmBuy BuyProduct");
        Assert.Equal(1, GetInt("hero_1"));
        Assert.Equal(10, GetInt("Cash"));

        // Two item buys starting from 450 coins leave 50, so item 2 costs 200 each. Each buy adds
        // one to value_item_2.
        SetInt("Coin", 450);
        Run("click ItemTab ChooseItemTab", "click ItemBuy2 BuyItem 2", "click ConfirmBuy BuyProduct", "click ItemBuy2 BuyItem 2", "click ConfirmBuy BuyProduct");
        Assert.Equal(2, GetInt("value_item_2"));
        Assert.Equal(50, GetInt("Coin"));

        Run("click ItemBuy0 BuyItem 0", "click CancelBuy EndBuy");
        Assert.False(On("GunPurchasePanel"));
        NoErrors();
    }

    [Fact]
    public void Equipping()
    {
        // equipedounting starts at 1 from the first visit. The three gun clicks fit each click
        // flipping one gun: gun 1 on, gun 0 off, gun 1 off. That leaves no gun equipped, a count
        // of 0 and isWeaponHaving false.
        foreach (string key in new[] { "gun_1", "hero_1", "value_item_0" }) SetInt(key, 1);
        Run("click ShopButton OpenShop", "click GunTab ChooseGunTab", "click GunEquip1 EquipGun 1");
        Run("click GunEquip0 EquipGun 0", "click GunEquip1 EquipGun 1");
        Assert.Equal(0, GetInt("equip_gun_0") + GetInt("equip_gun_1") + GetInt("equipedounting"));
        Assert.False(MapMenu.instance.isWeaponHaving);
        Run("click GunEquip0 EquipGun 0");
        Assert.True(MapMenu.instance.isWeaponHaving);
        Assert.Equal(1, GetInt("equipedounting"));

        // Items toggle as well: a second EquipItem on item 0 unequips it.
        Run("click ItemTab ChooseItemTab", "click ItemEquip0 EquipItem 0");
        Assert.Equal(1, GetInt("equip_item_0"));
        Run("click ItemEquip0 EquipItem 0");
        Assert.Equal(0, GetInt("equip_item_0"));

        // Heroes do not toggle. A second click on hero 1 keeps it equipped, and choosing hero 0
        // moves the single equipped hero back.
        Run("click HeroTab ChooseHeroTab", "click HeroEquip1 EquipHero 1", "click HeroEquip1 EquipHero 1");
        Assert.Equal(1, GetInt("equip_hero_1"));
        Assert.Equal(0, GetInt("equip_hero_0"));
        Run("click HeroEquip0 EquipHero 0");
        Assert.Equal(0, GetInt("equip_hero_1"));
        Assert.Equal(1, GetInt("equip_hero_0"));
        NoErrors();
    }

    [Fact]
    public void WalletPanels()
    {
        SetInt("Coin", 120);
        SetInt("Cash", 7);
        Reenter();
        Run("click Wallet ShowPurchasePanel");
        Assert.Equal("120", Find<Text>("Coins").text);
        Assert.Equal("7", Find<Text>("Cash").text);
        Assert.True(On("PurchasePanel"));
        Run("click Wallet HidenPurchasePanel");
        Assert.False(On("PurchasePanel"));

        // AddCash hides the mission info and opens the purchase panel on the diamond page.
        // AddCoins switches to the coin page, and crossmethod closes the panel along with its
        // pages.
        Run("click Mission1 LoadMissionInfo 1", "click AddCash ChooseDiamondPanel");
        Assert.False(On("MissionInfo") || On("CoinPage"));
        Assert.True(On("PurchasePanel") && On("DiamondPage"));
        Run("click AddCoins ChooseCoindPanel");
        Assert.True(On("CoinPage"));
        Assert.False(On("DiamondPage"));
        Run("click CloseStore crossmethod");
        Assert.False(On("PurchasePanel") || On("CoinPage"));
        NoErrors();
    }

    [Fact]
    public void InAppStore()
    {
        // Each product id joins this prefix with the pack size and kind, for example 25 and
        // diamonds.
        const string sku = "com.outthinking.zombieshoot.";
        Run("click AddCash ChooseDiamondPanel");
        // While the paid flag is false, each request prints a not-paid line with its product id
        // and grants nothing. Coin, Cash and the noads key therefore all stay at 0.
        Assert.Contains("not paid: " + sku + "noads,", Run("click NoAdsButton NoAds"));
        foreach (int n in new[] { 10, 25, 60, 150, 400, 1000 })
            Assert.Contains("not paid: " + sku + n + "diamonds,", Run("click Diamond" + n + " purchaseDiamond" + n));
        Run("click AddCoins ChooseCoindPanel");
        foreach (int n in new[] { 200, 500, 800, 1200, 1800, 2800 })
            Assert.Contains("not paid: " + sku + n + "coins,", Run("click Coin" + n + " purchaseCoin" + n));
        Assert.Equal(0, GetInt("Coin") + GetInt("Cash") + GetInt("zombieshootnoads"));

        // Once purchases are paid, coin and cash packs add their size to the wallet. The noads
        // purchase saves 1 and hides its button. Diamond packs are consumed, as the printed
        // consume event shows.
        GoogleIAB.paid = true;
        string printed = Run("click Coin500 purchaseCoin500", "click AddCash ChooseDiamondPanel", "click Diamond25 purchaseDiamond25", "click NoAdsButton NoAds");
        Assert.Equal("500", Find<Text>("Coins").text);
        Assert.Equal("25", Find<Text>("Cash").text);
        Assert.Equal(1, GetInt("zombieshootnoads"));
        Assert.False(On("NoAdsButton"));
        Assert.Contains("consumePurchaseSucceededEvent: productId: " + sku + "25diamonds", printed);
        NoErrors();
    }

    [Fact]
    public void PagingArrows()
    {
        Run("click ShopButton OpenShop");
        // Each row holds a name, the prev and next handlers and, for guns and items, a middle
        // handler for a three-page list. Levels page on the map itself, so only the other rows
        // need their tab chosen.
        foreach (string[] a in new[] { new[] { "Level", "prvhidlvl", "nxtvhidlvl" }, new[] { "Hero", "plyrprev", "playrnxt" },
            new[] { "Gun", "prvguns", "nextvguns", "midguns" }, new[] { "Item", "prvitms", "nextitmss", "miditmss" } })
        {
            if (a[0] != "Level") Run("click " + a[0] + "Tab Choose" + a[0] + "Tab");
            Button prev = Find<Button>(a[0] + "Prev"), next = Find<Button>(a[0] + "Next");
            // The first page starts with prev turned off, so this click is reported as blocked.
            Assert.Contains("its button is off", Run("click " + a[0] + "Prev " + a[1]));
            if (a.Length > 3)
            {
                Run("click " + a[0] + "Next " + a[3]);
                Assert.True(prev.interactable && next.interactable);
            }
            // Next reaches the last page and turns next off. A single prev then returns to the
            // first-page state, with prev off and next on.
            Run("click " + a[0] + "Next " + a[2]);
            Assert.True(prev.interactable && !next.interactable);
            Run("click " + a[0] + "Prev " + a[1]);
            Assert.True(!prev.interactable && next.interactable);
        }
        NoErrors();
    }
}
