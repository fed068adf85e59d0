// Stand-ins for the ad services (an interstitial network and a "more games" page): they show
// nothing and record what was asked of them. CnControls stands for the joystick package that
// LevelScripts names; nothing of it is called.
using UnityEngine;

public class GameAdds : MonoBehaviour
{
    public static GameAdds instance;
    public int interstitialsAsked;

    void Awake()
    {
        if (instance != null && instance != this) { Destroy(gameObject); return; }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void admobInterstitial()
    {
        interstitialsAsked++;
        Debug.Log("GameAdds: an interstitial was asked for");
    }
}

public class CustomMoreGames : MonoBehaviour
{
    public static CustomMoreGames instance;
    public bool MoreGamesShown;

    void Awake()
    {
        if (instance != null && instance != this) { Destroy(gameObject); return; }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowMoreGames()
    {
        MoreGamesShown = true;
        Debug.Log("CustomMoreGames: more games shown");
    }

    public void CloseAd()
    {
        MoreGamesShown = false;
        Debug.Log("CustomMoreGames: more games closed");
    }
}

namespace CnControls
{
}
