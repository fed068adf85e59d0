/*
 * Fills the pause panel with the mission's short description and target icon. For DESTROY_TARGET
 * missions it also shows kill progress; other mission types get a blank progress line. All values
 * are read only in Start, so they are not refreshed afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : MonoBehaviour {
    public Text missionText;
    public Text missionProgress;
    public Image targetIcon;

    void Start() {
        missionText.text = MissionManager.missionData.shortDescription;
        if (MissionManager.missionData.currentMissionType == MissionData.MISSION_TYPE.DESTROY_TARGET) {
            missionProgress.text = MissionManager.targetProgress + "/" + MissionManager.missionData.missionTotalTarget;
        }
        else {
            missionProgress.text = string.Empty;
        }
        targetIcon.sprite = MisionSprite.Instance.GetMissionIcon(MissionManager.missionData.targetName);
    }
}
