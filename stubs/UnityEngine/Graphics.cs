// Stand-in for the Unity engine's sprites, renderers, audio, UI (UnityEngine.UI) and pointer
// events (UnityEngine.EventSystems). Nothing is drawn or heard: a sprite is a named blank
// placeholder, and AudioSource.PlayOneShot records the clip in Engine.Played.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds;
        public Sprite(string name, float width = 1, float height = 1)
        {
            this.name = name;
            bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0));
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        // Records the clip as played, unless the source is muted or off.
        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            if (!mute && isActiveAndEnabled && clip != null) Engine.Played.Add(name + ": " + clip.name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public void SetNativeSize() { }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
