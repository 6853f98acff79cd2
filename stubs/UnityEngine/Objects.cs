// Stand-in for the Unity engine: game objects and the components the game's scripts use.
// Objects live in one flat scene, with no child hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        internal static readonly List<GameObject> scene = new();
        internal readonly List<Component> components = new();
        public string name, tag = "Untagged";
        public bool activeInHierarchy { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        /// <summary>
        /// Only sets the flag; Unity also calls OnDisable or OnEnable on the object's enabled
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeInHierarchy = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        /// <summary>
        /// Looks only at this object's own components; Unity also searches its children.
        /// </summary>
        public T GetComponentInChildren<T>() => GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Vector3 position, eulerAngles, localScale = new(1, 1, 1);

        public void Translate(Vector3 translation) => position += translation;
        /// <summary>
        /// Adds straight onto the angles, which can grow past 360; Unity's eulerAngles always read
        /// between 0 and 360.
        /// </summary>
        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
    }

    public class Rigidbody2D : Component { }

    // A box of the given size at its object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new(1, 1);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = new(1, 1, 1, 1);
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public Texture texture { get; private set; }

        public void SetAlpha(float alpha) => this.alpha = alpha;
        public float GetAlpha() => alpha;
        public void SetTexture(Texture texture) => this.texture = texture;
    }

    public class Texture
    {
        public string name;
    }

    // No video is decoded: Play only marks the movie as playing.
    public class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class RawImage : Behaviour
    {
        public Texture texture;
    }
}
