// Stand-in for Unity's built-in components: colliders, Rigidbody, AudioSource, ParticleSystem, SpriteRenderer, Animator, Camera, and Sprite and Texture2D.
using System.Globalization;

namespace UnityEngine
{
    public abstract class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>The world box from position, scale, center and size; rotation is left out.</summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 scale = transform.lossyScale;
            Vector3 middle = transform.position + Vector3.Scale(scale, center);
            Vector3 half = Vector3.Scale(scale, size) * 0.5f;
            half = new Vector3(System.Math.Abs(half.x), System.Math.Abs(half.y), System.Math.Abs(half.z));
            min = middle - half;
            max = middle + half;
        }
    }

    public class Rigidbody : Component { }

    /// <summary>Plays until stopped.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        internal override string State() { return base.State() + (isPlaying ? " playing" : " stopped"); }
    }

    /// <summary>Plays until stopped.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { isPlaying = false; }

        internal override string State() { return isPlaying ? " playing" : " stopped"; }
    }

    public class Animator : Behaviour { }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;

        internal override string State()
        {
            return base.State() + " alpha " + color.a.ToString("F2", CultureInfo.InvariantCulture) + " order " + sortingOrder
                + (sprite != null ? " sprite " + sprite.name : "");
        }
    }

    /// <summary>Orthographic, size 3.2 at first; maps screen and world points with its aspect.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 3.2f;
        /// <summary>
        /// Worked out once when the camera is made and never updated afterwards, whereas Unity's
        /// aspect follows the screen's size unless it is set.
        /// </summary>
        public float aspect = (float)Screen.width / Screen.height;

        /// <summary>The active "Main Camera".</summary>
        public static Camera main
        {
            get
            {
                // Looked up by the object's name. Unity's Camera.main is instead the first enabled
                // camera tagged MainCamera, whatever its name.
                GameObject go = GameObject.Find("Main Camera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        /// <summary>
        /// Only the camera's position is used here; its rotation is ignored, though Unity takes
        /// rotation into account in this mapping and in WorldToScreenPoint.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
                ((p.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, p.z - c.z);
        }

        internal override string State()
        {
            return base.State() + " size " + orthographicSize.ToString("F2", CultureInfo.InvariantCulture);
        }
    }

    public enum TextureFormat { DXT1, RGBA32 }

    public class Texture2D : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Art is not shipped: a sprite is its name, and its texture where one was given.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        internal Sprite(Texture2D texture, string name)
        {
            this.texture = texture;
            this.name = name;
            if (texture != null) rect = new Rect(0f, 0f, texture.width, texture.height);
        }

        /// <summary>
        /// The pivot argument is ignored in this stub, while Unity keeps the pivot on the sprite it
        /// creates.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite s = new Sprite(texture, "texture " + texture.width + "x" + texture.height);
            s.rect = rect;
            return s;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;

        internal override string State() { return base.State() + (sprite != null ? " sprite " + sprite.name : ""); }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Named by a using directive of the scripts; nothing of it is called.</summary>
    public class EventSystem : Behaviour { }
}
