/*
 * Keeps one persistent UIState that survives scene loads, exposed through Instance and starting in
 * FIRSTSCENE.
 */
using UnityEngine;

public class UIState : MonoBehaviour
{

    public enum UI_STATE { FIRSTSCENE, HOME, GAMEPLAY };
    public UI_STATE currenState;

    private static UIState _instance;
    public static UIState Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        // The count includes this object, so any later copy destroys itself.
        if (FindObjectsOfType(typeof(UIState)).Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;
        DontDestroyOnLoad(gameObject);

        currenState = UI_STATE.FIRSTSCENE;
    }
}
