/*
 * Runs the mission-select menu. Awake seeds first-run PlayerPrefs defaults. Start sets
 * isWeaponHaving from "equipedounting" and enables the buttons of unlocked missions.
 * LoadMissionInfo saves the chosen level and shows its text, or shows the gun popup when no weapon
 * is owned. Play saves CurrentMission and runs a loading-bar coroutine that then loads the
 * GamePlay scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MapMenu : MonoBehaviour
{
    public static MapMenu instance;
    public GameObject shopPanel;
    public GameObject purchasePanel;
    public GameObject playButton;
    public GameObject gameplaypanel;
    public GameObject gunpupop;
    public GameObject[] missionElement;
    public Text missionLabel;
    public Text missionLongInfo;
    public Text missionShortInfo;
    MissionData _currentMission;
    public GameObject loadingBar;
    public Image fullBar;
    public bool isWeaponHaving = true;
    
    private void Awake()
    {
        // On first run, level 1 is unlocked and selected and "equipedounting" is 1, so
        // isWeaponHaving starts true.
        if (!PlayerPrefs.HasKey("UnlockLevels"))
        {
            PlayerPrefs.SetInt("UnlockLevels", 1);
        }
        if (!PlayerPrefs.HasKey("CurrentLevel"))
        {
            PlayerPrefs.SetInt("CurrentLevel", 1);
        }
        if (!PlayerPrefs.HasKey("equipedounting"))
        {
            PlayerPrefs.SetInt("equipedounting", 1);
        }
       
    }
   
    private void Update()
    {
       
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape returns to scene 1 only when the purchase panel is showing and the shop,
            // gameplay and gun popup panels are all hidden.
            if (purchasePanel.activeInHierarchy && !shopPanel.activeInHierarchy && !gameplaypanel.activeInHierarchy && !gunpupop.activeInHierarchy)
            {
                SceneManager.LoadScene(1);
            }
        }
    }
  
    void Start()
    {
        // Assigned in Start rather than Awake, so this object is not the instance before its Start
        // runs.
        instance = this;
        if(PlayerPrefs.GetInt("equipedounting")>=1)
        {
            isWeaponHaving = true;
        }
        else
        {
            isWeaponHaving = false;
        }
        _currentMission = new MissionData();
        unlockLevels();
    }

    public void OpenShop()
    {
        AudioManager.Instance.PlayClick();
        HidenAllPanel();
        shopPanel.SetActive(true);
    }

    public void OpenSetting()
    {
        AudioManager.Instance.PlayClick();
        HidenAllPanel();
    }

    private void HidenAllPanel()
    {
        shopPanel.SetActive(false);
        purchasePanel.SetActive(false);
        gameplaypanel.SetActive(false);
    }

    public void LoadMissionInfo(int _index)
    {
        AudioManager.Instance.PlayClick();
        if (isWeaponHaving)
        {
            // Saved on selection; GameOver reads CurrentLevel to check for level 20.
            PlayerPrefs.SetInt("CurrentLevel", _index);
            gameplaypanel.SetActive(true);
            _currentMission.LoadMissionByID(_index);
            missionLabel.text = "Mission " + _currentMission.missionIndex.ToString();
            missionShortInfo.text = _currentMission.shortDescription.ToString();
            missionLongInfo.text = _currentMission.longDescriptsion.ToString();
        }
        else
        {
            gunpupop.SetActive(true);
        }
    }

    public void Play()
    {
        AudioManager.Instance.PlayClick();
        PlayerPrefs.SetInt("CurrentMission", _currentMission.missionIndex);
        loadingBar.SetActive(true);

        StartCoroutine(Loadpanel(3f));
    }
    IEnumerator Loadpanel(float _timer)
    {
        // Example with _timer 3: each of the 50 steps waits 0.12 s, about 6 s in all. Progress
        // grows by 0.02 per step and reaches a full bar of 1.0.
        float _timeScale = _timer / 25f;
        float progress = 0;
        for (int i = 0; i < 50; i++)
        {
            yield return new WaitForSeconds(_timeScale);
            progress = progress + .02f;
            fullBar.fillAmount = progress;
        }
        SceneManager.LoadScene("GamePlay");
        yield return new WaitForSeconds(1);
        loadingBar.SetActive(false);
    }

    public void backmenu()
    {
        AudioManager.Instance.PlayClick();
        SceneManager.LoadScene(1);
    }
    public void unlockLevels()
    {
        int unlock = PlayerPrefs.GetInt("UnlockLevels");
        // Enables the buttons of the first UnlockLevels entries and makes them opaque white; the
        // rest keep their scene settings.
        for (int i = 0; i < unlock; i++)
        {
            missionElement[i].GetComponent<Button>().enabled = true;
            missionElement[i].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }

    }
   

}
