/*
 * Sets up the home screen. On the first run it grants and equips the starting gun and hero, then
 * sets the UI state to HOME and shows the map menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeManager : MonoBehaviour
{
    public GameObject mapMenu;

    private void Start()
    {
        // GetInt returns 0 when the key is missing, so the starter items are granted once; the
        // flag is written only after the grant.
        if (PlayerPrefs.GetInt("StartShop") == 0)
        {
            LoadShopStart();
            PlayerPrefs.SetInt("StartShop", 1);
        }
        ActiveMenu();
    }
    void LoadShopStart()
    {
        GameData.BuyItem("gun", 0, 1);
        GameData.EquipItem("gun", 0, 1);

        GameData.BuyItem("hero", 0, 1);
        GameData.EquipItem("hero", 0, 1);
    }
    //Activate the menu
    void ActiveMenu()
    {
        UIState.Instance.currenState = UIState.UI_STATE.HOME;
        mapMenu.SetActive(true);
    }
}
