// Scene 2, the map and the shop (built in its own issue).
using UnityEngine;

public static partial class Scenes
{
    static void Map()
    {
    }
}
