// Stand-in for the Unity engine's runtime services that the scripts call: Time, Input, Screen,
// Camera, Canvas, Application, SystemInfo, WWW, Debug, PlayerPrefs (kept in a JSON file), scenes,
// coroutine waits, layers, Gizmos (draws nothing) and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        // Scaled by timeScale: 0 freezes deltaTime, time and WaitForSeconds.
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get { return scale; } set { scale = value; } }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        // True in the one frame after the host pressed the key.
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
        public static Touch[] touches { get { return Engine.touches.ToArray(); } }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        // The first live camera tagged MainCamera.
        public static Camera main
        {
            get { return Engine.LiveObjects().Where(go => go.tag == "MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 at = transform.position;
            // Every camera is treated as orthographic and unrotated in this stub: x and y spread
            // by orthographicSize around the camera's position and z is simply added, unlike
            // Unity, which applies the camera's projection and rotation.
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(at.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                at.y + (p.y / Screen.height * 2 - 1) * orthographicSize, at.z + p.z);
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public float planeDistance = 100;

        // A ScreenSpaceCamera canvas stays in front of its camera, one pixel a screen pixel.
        internal static void PlaceAll()
        {
            foreach (GameObject go in Engine.LiveObjects().ToArray())
            {
                Canvas c = go.GetComponent<Canvas>();
                if (c == null || !c.enabled || c.renderMode != RenderMode.ScreenSpaceCamera) continue;
                Camera cam = c.worldCamera ? c.worldCamera : Camera.main;
                if (!cam) continue;
                c.transform.position = cam.transform.position + new Vector3(0, 0, c.planeDistance);
                c.transform.localScale = Vector3.one * (2 * cam.orthographicSize / Screen.height);
            }
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string productName = "Zombie Shooter";
        public static string version = "1.0";
        // Nothing is opened: the address is printed.
        public static void OpenURL(string url) { Engine.Log.WriteLine("OpenURL: " + url); }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        /// <summary>
        /// Gives "PC " plus the machine's network name, unlike Unity, which reports the hardware
        /// model.
        /// </summary>
        public static string deviceModel { get { return "PC " + Environment.MachineName; } }
    }

    public class WWW
    {
        // Escapes as the engine does: a space becomes '+', other reserved characters %xx.
        public static string EscapeURL(string s) { return System.Web.HttpUtility.UrlEncode(s); }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Log.WriteLine(message); }
        /// <summary>
        /// Written exactly as Log writes it, with nothing marking it as an error, unlike Unity,
        /// which logs it at error level.
        /// </summary>
        public static void LogError(object message) { Engine.Log.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        internal static void Load()
        {
            values = File.Exists(Engine.PrefsFile)
                ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(Engine.PrefsFile))
                : new Dictionary<string, int>();
        }
        static Dictionary<string, int> Values { get { if (values == null) Load(); return values; } }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        // Each change is written through, so progress lasts from one start to the next.
        public static void SetInt(string key, int value) { Values[key] = value; Save(); }
        public static void Save() { File.WriteAllText(Engine.PrefsFile, JsonSerializer.Serialize(Values)); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
        public static int NameToLayer(string layerName) { return Array.IndexOf(Engine.LayerNames, layerName); }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames) if (NameToLayer(n) >= 0) mask |= 1 << NameToLayer(n);
            return mask;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get { return Engine.SceneName(buildIndex); } }
    }

    public static class SceneManager
    {
        // The new scene replaces the old one at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestLoad(sceneBuildIndex); }
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
        public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.activeScene }; }
    }
}

namespace UnityEngine.SocialPlatforms
{
}
