/*
 * Shows the player's coin and cash balances from GameData, and opens or closes the purchase panel
 * with a click sound. UseCoin and UseCash pass their amount unchanged to GameData and then redraw
 * the matching label so it matches the stored balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseMenu : MonoBehaviour
{
    public Text coinValue;
    public Text cashValue;
    /// <summary>
    /// Only the first PurchaseMenu to wake sets this static reference; later ones leave it
    /// unchanged.
    /// </summary>
    public static PurchaseMenu instance;
    public GameObject purchasePanel;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        UpdateCoin();
        UpdateCash();
    }

    public void UseCoin(int _value)
    {
        GameData.AddCoin(_value);
        UpdateCoin();
    }

    public void UseCash(int _value)
    {
        GameData.AddCash(_value);
        UpdateCash();
    }

    public void UpdateCoin()
    {
        coinValue.text = GameData.GetCoin().ToString();
    }

    public void UpdateCash()
    {
        cashValue.text = GameData.GetCash().ToString();
    }

    public void ShowPurchasePanel()
    {
        AudioManager.Instance.PlayClick();
        purchasePanel.SetActive(true);
    }

    public void HidenPurchasePanel()
    {
        AudioManager.Instance.PlayClick();
        purchasePanel.SetActive(false);
    }
}
