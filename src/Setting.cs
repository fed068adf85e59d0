/*
 * Keeps the music on/off setting in the PlayerPrefs key "Music", where 0 means on and 1 means off.
 * Start applies the stored value to AudioManager and the button sprite, and ToggleMusic flips all
 * three together.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    public Sprite musicon;
    public Sprite musicoff;
    public Image Musicbuttonon;


    private void Awake()
    {

    }

    // Start is called before the first frame update
    void Start()
    {
        // A missing "Music" key reads as 0, so music starts on for a new player.
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            Musicbuttonon.sprite = musicon;
            AudioManager.Instance.SetMusicState(true);
        }
        else
        {
            Musicbuttonon.sprite = musicoff;
            AudioManager.Instance.SetMusicState(false);
        }
    }

    public void ToggleMusic()
    {
        AudioManager.Instance.PlayClick();
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            Musicbuttonon.sprite = musicoff;
            AudioManager.Instance.SetMusicState(false);
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            Musicbuttonon.sprite = musicon;
            AudioManager.Instance.SetMusicState(true);
            PlayerPrefs.SetInt("Music", 0);
        }
    }


}
