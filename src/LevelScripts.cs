/*
 * Sets up a gameplay level when the scene starts. It spawns the equipped hero, registers itself in
 * Scripts, sets the GAMEPLAY UI state, loads the current mission and shows that mission's
 * background, then starts the game through the interface script in Start. HelicopterAppear brings
 * the helicopter in above and behind the camera.
 */
using UnityEngine;
using CnControls;

public class LevelScripts : MonoBehaviour {

    public GameObject helicopter, _Tommy, _Marry;
    public GameObject[] _background;

    //Initalize data
    private void Awake()
    {
        Application.targetFrameRate = 60;
        // Hero 0 is checked first. If neither hero 0 nor hero 1 is equipped, no hero is spawned.
        if(GameData.GetEquipItemStatus("hero",0) == 1)
        {
            Instantiate(_Tommy, Vector3.zero, transform.rotation);
        }
        else if (GameData.GetEquipItemStatus("hero", 1) == 1)
        {
            Instantiate(_Marry, Vector3.zero, transform.rotation);
        }
        Scripts.levelScript = this;
        UIState.Instance.currenState = UIState.UI_STATE.GAMEPLAY;
        MissionManager.LoadMissionProgress(PlayerPrefs.GetInt("CurrentMission"));
        // Backgrounds alternate by mission parity: missionIndex 3 gives 3 % 2 = 1, the second
        // background. This relies on LoadMissionProgress having set missionData on the line above.
        _background[MissionManager.missionData.missionIndex % 2].SetActive(true);
    }
    void Start()
    {
        // Kept in Start rather than Awake so that every object's Awake setup, including the
        // spawned hero's, has finished first.
        Scripts.interfaceScript.StartGame();
    }
    public void HelicopterAppear()
    {
        Debug.Log("Clear");
        helicopter.SetActive(true);
        // Placed 3 units left of the camera's current x at height 9; a camera at x 20 gives (17,
        // 9, 0).
        helicopter.transform.position = new Vector3(Camera.main.transform.position.x - 3, 9, 0);
    }
}
