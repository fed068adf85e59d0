/*
 * Builds the end-of-mission summary once, when this object starts. It reads the result and
 * counters from MissionManager and picks the message. It adds the mission's cash and coin bonuses
 * to the collected amounts only when the mission was completed. It then shows the totals and
 * stores them through GameData. The kill count is added to the running "Zombie" total in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public GameObject Gameend;
    public Text resultMessage;
    public Text zombieValue;
    public Text cashValue;
    public Text coinValue;
    private int cashGotten;
    private int coinGotten;
    
    void Start()
    {
        AudioManager.Instance.hellicopter.SetActive(false);
        if (MissionManager.missionData.completed)
        {
            // A completed mission on level 20 also shows the Gameend object, which hidemethod
            // hides again.
            if (PlayerPrefs.GetInt("CurrentLevel") == 20)
            {
                Gameend.SetActive(true);
            }
            resultMessage.text = "Mission Completed";
            // Example: a cashBonus of 100 with 40 cash picked up gives 140, which is both shown
            // and banked.
            cashGotten = MissionManager.missionData.cashBonus + MissionManager._cash;
            coinGotten = MissionManager.missionData.coinBonus + MissionManager._coin;
        }
        else
        {
            resultMessage.text = "Mission Fail";
            cashGotten = MissionManager._cash;
            coinGotten = MissionManager._coin;
        }

        zombieValue.text = MissionManager._zombieKill.ToString();
        cashValue.text = cashGotten.ToString();
        coinValue.text = coinGotten.ToString();
        // GetInt returns 0 for a missing key, so the first save starts the running kill total from
        // zero.
        int zombies = PlayerPrefs.GetInt("Zombie");
        PlayerPrefs.SetInt("Zombie", zombies + MissionManager._zombieKill);
        GameData.AddCoin(coinGotten);
        GameData.AddCash(cashGotten);
    }

    public void hidemethod()
    {
        Gameend.SetActive(false);
    }
}
