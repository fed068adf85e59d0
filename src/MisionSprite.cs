/*
 * Keeps one persistent holder of the mission icon sprites and maps a mission type name to its
 * sprite. The first instance survives scene loads, and later copies destroy themselves in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
public class MisionSprite : MonoBehaviour
{
    public Sprite[] missionSprite;
    private static MisionSprite _instance;
    protected MisionSprite()
    {
    }
    public static MisionSprite Instance
    {
        get
        {
            return _instance;
        }
    }
    private void Awake()
    {
        // Counts every loaded MisionSprite. When one already exists from an earlier scene, the new
        // copy removes itself and leaves _instance unchanged.
        if (FindObjectsOfType(typeof(MisionSprite)).Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// Each known name maps to a fixed slot in missionSprite, for example "FLAG" to index 3, so the
    /// array needs at least nine entries in that order. Any other string, including null, returns
    /// null.
    /// </summary>
    public Sprite GetMissionIcon(string _text)
    {
        Sprite _icon = null;
        switch (_text)
        {
            case "CASH":
                _icon = missionSprite[0];
                break;
            case "CLOCK":
                _icon = missionSprite[1];
                break;
            case "COINS":
                _icon = missionSprite[2];
                break;
            case "FLAG":
                _icon = missionSprite[3];
                break;
            case "GAS_BOXES":
                _icon = missionSprite[4];
                break;
            case "GREEN_BOXS":
                _icon = missionSprite[5];
                break;
            case "GREEN_COINS":
                _icon = missionSprite[6];
                break;
            case "ZOMBIES":
                _icon = missionSprite[7];
                break;
            case "BOSS":
                _icon = missionSprite[8];
                break;
        }
        return _icon;
    }
}
