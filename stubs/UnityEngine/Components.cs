// Plain stand-ins for the game engine's drawing, sound and camera components: nothing is drawn or
// heard; they hold their values so that the scripts and the host can read them back.
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class Sprite : Object { }

    /// <summary>Plays from its creation until its duration ends.</summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float startTime = Time.time;
        internal override void Cloned() => startTime = Time.time;
        /// <summary>
        /// Only the time since creation or copy counts, so a system that would loop in the engine
        /// stops playing here once duration has passed.
        /// </summary>
        public bool isPlaying => Time.time - startTime < duration;
    }

    public class Animation : Behaviour { }
    public class Animator : Behaviour { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike the engine, where it turns false when the clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot) => isPlaying = true;
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));

        public Ray ScreenPointToRay(Vector3 screen)
        {
            float aspect = (float)Screen.width / Screen.height;
            // The camera's rotation and the orthographic flag are ignored here, unlike the engine,
            // which uses both to build the ray.
            var p = transform.position + new Vector3((screen.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, (screen.y / Screen.height - 0.5f) * 2f * orthographicSize, 0f);
            return new Ray(p, new Vector3(0f, 0f, 1f));
        }
    }

    public class RectTransform
    {
        public Vector2 sizeDelta;
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get; private set; } = new RectTransform();
        internal override void Cloned()
        {
            base.Cloned();
            rectTransform = new RectTransform { sizeDelta = rectTransform.sizeDelta };
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 scrollDelta;
    }

    public interface IScrollHandler
    {
        void OnScroll(PointerEventData eventData);
    }
}
