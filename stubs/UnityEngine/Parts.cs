// Stand-in for Unity's renderer, animation, audio, camera and UI parts (not Unity): they hold their
// values and names, and draw or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public bool flipX;
        public Material material = new Material();
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Texture : Object { }

    public class ReflectionProbe : Behaviour
    {
        public int RenderProbe() => 0;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class RectTransformUtility
    {
        /// <summary>A plain mapping: 100 pixels a unit, the centre of a 1280 x 720 screen at the camera.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            Vector3 at = cam.transform.position;
            worldPoint = new Vector3(at.x + (screenPoint.x - 640) / 100, at.y + (screenPoint.y - 360) / 100, rect.position.z);
            return true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}
