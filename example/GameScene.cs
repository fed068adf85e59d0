// Scene 3, "GamePlay" (built in its own issue).
using UnityEngine;

public static partial class Scenes
{
    static void GamePlay()
    {
    }
}
