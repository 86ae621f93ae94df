// Stand-in for the Unity engine: physics 2D, renderers, audio, animation, camera, assets and Android bridge (values kept, no effect).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        internal Vector2 force;
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public void AddForce(Vector2 f) => force += f;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { public Vector2 size = new Vector2(1, 1); }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public class TextMesh : Component { public string text = ""; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float pitch = 1;
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
        public void SetTrigger(string name) { }
    }
    public class AnimationState { public float speed = 1; }
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();
        /// <summary>
        /// Always returns true, unlike Unity, which returns false when the animation can't be
        /// played.
        /// </summary>
        public bool Play(string animation = "", PlayMode mode = PlayMode.StopSameLayer) => true;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Maps a fixed 10 world units to the screen height, centred on the camera, and ignores
            // projection and rotation, unlike Unity.
            float k = 10f / Screen.height;
            return transform.position + new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z);
        }
    }

    public class Font : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class AnimationClip : Object { }
    public class TextAsset : Object { public string text = ""; }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }
        /// <summary>
        /// Always gives the default value here, rather than reading the Java static field.
        /// </summary>
        public T GetStatic<T>(string fieldName) => default;
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
