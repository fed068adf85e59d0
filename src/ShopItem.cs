using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One row of the shop: its buttons and count text, and the name and price that the purchase panel
/// shows. The row's place in its list is the item's index in GameData.
/// </summary>
[System.Serializable]
public class ShopItem
{
    public enum UnitType { CASH, COIN };
    public enum ItemType { GUN, BOOST, HERO };

    public GameObject equipButton;
    public GameObject buyButton;
    public Text valueText;
    public string itemName;
    public int unitValue;
    public UnitType currentUnitType;
    public ItemType currentItemType;
}
