/*
 * Opens an external feedback email or the store rating page, and can hide its own panel; the
 * feedback and rating actions both set the same PlayerPrefs flag before leaving the game.
 */
using UnityEngine;

public class SendMail : MonoBehaviour
{
    string PackageName = "com.jaltedex.zombieshoot";
    string email = "quasavel@gmail.com";

    public void EmailUs()
    {
        PlayerPrefs.SetInt("RateUsRingsSet", 1);
        
        string device_os = SystemInfo.operatingSystem;
        // Only the text before the first '/' is used as the OS version in the body.
        string[] os_details = device_os.Split('/');

        string phone_model = SystemInfo.deviceModel;
        // The brand is taken as the first space-separated word of the device model, and the model
        // as the second.
        string[] phone_details = phone_model.Split(' ');


        string subject = MyEscapeURL("FEEDBACK/SUGGESTION");

        string body = MyEscapeURL(
            "Please Enter your message here\n\n\n\n" +
            "________________________________\n\n" +
            "Game Name: "+ Application.productName + "\n" +
            "________________________________\n\n" +
            "Device details:\n\n" +
            "Brand: " + phone_details[0] + "\n\n" +
            "Model: " + phone_details[1]  + "\n\n" +
            "Android Version: " + os_details[0] + "\n\n" +
            "Game Version: " + Application.version + "\n\n" +
            "________________________________\n\n"
        );
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        // EscapeURL turns spaces into '+', which mail clients show literally, so they are
        // rewritten as %20; for example, "Game Name" becomes "Game%20Name".
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    public void GiveStar()
    {
        PlayerPrefs.SetInt("RateUsRingsSet", 1);        
        Application.OpenURL("market://details?id=" + PackageName);        
    }
    public void HidePanel()
    {
        gameObject.SetActive(false);
    }
}
