/*
 * Runs the title screen. The back key closes the more-games view, the help panel or the exit
 * panel, in that order, and opens the exit panel when none is showing. Button handlers start the
 * game, toggle the settings animation, show or hide panels and exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Diagnostics;

public class firstscenescprt : MonoBehaviour
{

    public GameObject Exitpanel;
    public GameObject helppanels;
    public Animator anim;

    void Update()
    {
        // for android back button
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (CustomMoreGames.instance.MoreGamesShown)
            {
                CustomMoreGames.instance.CloseAd();
            }
            else if (helppanels.activeInHierarchy == true)
            {
                helppanels.SetActive(false);
            }
            else if (Exitpanel.activeInHierarchy == true && !CustomMoreGames.instance.MoreGamesShown)
            {
                Exitpanel.SetActive(false);

            }
            else
            {
                Exitpanel.SetActive(true);

            }
        }
    }

    public void gameStartmethod()
    {
        AudioManager.Instance.PlayClick();
        // Time scale is restored in case it was left at 0 by a pause.
        Time.timeScale = 1f;
        SceneManager.LoadScene(2);
    }

    public void playSettingsAnimation()
    {

        // The down and up flags are always set as opposites, so each press reverses the settings
        // animation.
        if (anim.GetBool("down") == false)
        {
            anim.SetBool("down", true);
            anim.SetBool("up", false);
        }
        else
        {
            anim.SetBool("down", false);
            anim.SetBool("up", true);
        }
    }

    public void hidemethod(GameObject hidepanel)
    {
        hidepanel.SetActive(false);
    }

    public void showethod(GameObject showpanel)
    {
        showpanel.SetActive(true);

    }

    // for exit conformation panels

    public void exitmethod()
    {
        Exitpanel.SetActive(false);
        // Killing the process ends the app at once, without Unity's normal quit.
        Process.GetCurrentProcess().Kill();
    }

    public void exityesbutton()
    {
        Exitpanel.SetActive(false);
        CustomMoreGames.instance.ShowMoreGames();
    }

}
