/*
 * Sets the interactable state of previous/next button pairs for the level, player, gun and item
 * selection screens. Each pair has a method for the first entry, which disables previous and
 * enables next, and one for the last entry, which does the reverse. Guns and items also have a
 * middle method that enables both. Other scripts reach the component through the static instance
 * set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttonhide : MonoBehaviour
{
    //Level Buttons
    public static buttonhide instance;
    public GameObject lprvew;
    public GameObject lnext;
    //Player
    public GameObject playprv;
    public GameObject plyrnxt;
    //Guns
    public GameObject gunprv;
    public GameObject gunnxt;
    //Items
    public GameObject itmprv;
    public GameObject itmnxt;
    //Panels
    public GameObject plyrpnl;
    public GameObject gunpanel;
    public GameObject itempanel;

    private void Awake()
    {
        // Each Awake overwrites this, so the most recently awakened component is the one reached
        // through it.
        instance = this;
    }
    public void prvhidlvl()
    {
        lprvew.GetComponent<Button>().interactable = false;
        lnext.GetComponent<Button>().interactable = true;
    }
    public void nxtvhidlvl()
    {
        lprvew.GetComponent<Button>().interactable = true;
        lnext.GetComponent<Button>().interactable = false;
    }
    //Player Tags
    public void plyrprev()
    {
        playprv.GetComponent<Button>().interactable = false;
        plyrnxt.GetComponent<Button>().interactable = true;
    }
    public void playrnxt()
    {
        playprv.GetComponent<Button>().interactable = true;
        plyrnxt.GetComponent<Button>().interactable = false;
    }

    //Gun Tags
    public void prvguns()
    {
        gunprv.GetComponent<Button>().interactable = false;
        gunnxt.GetComponent<Button>().interactable = true;
    }
    public void nextvguns()
    {
        gunprv.GetComponent<Button>().interactable = true;
        gunnxt.GetComponent<Button>().interactable = false;
    }
    /// <summary>
    /// For an entry between the first and the last, both directions stay available.
    /// </summary>
    public void midguns()
    {
        gunprv.GetComponent<Button>().interactable = true;
        gunnxt.GetComponent<Button>().interactable = true;
    }
    //Item Tags
    public void prvitms()
    {
        itmprv.GetComponent<Button>().interactable = false;
        itmnxt.GetComponent<Button>().interactable = true;
    }
    public void nextitmss()
    {
        itmprv.GetComponent<Button>().interactable = true;
        itmnxt.GetComponent<Button>().interactable = false;
    }
    public void miditmss()
    {
        itmprv.GetComponent<Button>().interactable = true;
        itmnxt.GetComponent<Button>().interactable = true;
    }
}
