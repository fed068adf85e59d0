using UnityEngine;
using UnityEngine.SceneManagement;

public class Redirect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Build index 1 is the second scene in the build settings list.
        SceneManager.LoadScene(1);
    }
}
