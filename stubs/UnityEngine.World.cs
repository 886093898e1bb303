// Stand-in for the Unity engine (UnityEngine): vectors, the orthographic camera, touches, the
// physics the scripts touch (a ray against box colliders, a 2D contact step), the animator, sound,
// Resources, PlayerPrefs and Social. Not Unity's code; written from how the scripts use it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 left => new Vector3(-1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public float this[int i] => i == 0 ? x : i == 1 ? y : z;
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // An orthographic camera looking along +z.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public int pixelWidth = 720;
        public int pixelHeight = 1280;

        /// <summary>
        /// Gives the first active Camera of any tag, unlike Unity, which returns the first enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => FindObjectOfType<Camera>();
        float height => 2 * orthographicSize;
        float width => height * pixelWidth / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position +
            new Vector3((p.x / pixelWidth - 0.5f) * width, (p.y / pixelHeight - 0.5f) * height, p.z);

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3(d.x / width + 0.5f, d.y / height + 0.5f, d.z);
        }
    }

    public struct Touch
    {
        public Vector2 position;
    }

    // The host sets the touch (Host.Touch); the scripts read it.
    public static class Input
    {
        internal static Touch touch;
        public static bool multiTouchEnabled = true;
        /// <summary>
        /// Ignores the index and returns the one touch the host set, unlike Unity, which gives the
        /// touch at that index.
        /// </summary>
        public static Touch GetTouch(int index) => touch;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // The nearest active box the ray passes through.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (BoxCollider box in Host.Live<BoxCollider>())
            {
                // Only box colliders are tested and there is no distance limit; because enter
                // starts at 0, a ray whose origin lies inside a box hits it at the origin, unlike
                // Unity, which skips colliders the ray starts inside.
                float enter = 0, exit = float.MaxValue;
                for (int i = 0; i < 3; i++)
                {
                    float low = box.transform.position[i] - box.size[i] / 2, high = low + box.size[i];
                    float o = ray.origin[i], d = ray.direction[i];
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < low || o > high) exit = -1;
                        continue;
                    }
                    float t1 = (low - o) / d, t2 = (high - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { point = ray.origin + ray.direction * enter, transform = box.transform };
                }
            }
            return nearest < float.MaxValue;
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
        public bool isTrigger;
        internal HashSet<BoxCollider2D> contacts = new HashSet<BoxCollider2D>();

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = transform.position + (Vector3)offset, b = other.transform.position + (Vector3)other.offset;
            return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }

        internal void Forget()
        {
            foreach (BoxCollider2D other in contacts) other.contacts.Remove(this);
            contacts.Clear();
        }

        internal override Component CloneTo(GameObject owner)
        {
            var copy = (BoxCollider2D)base.CloneTo(owner);
            copy.contacts = new HashSet<BoxCollider2D>();
            return copy;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1f;
        public Vector2 velocity;
        /// <summary>
        /// Changes velocity at once by one fixed frameTime, whatever Time.timeScale is, and nothing
        /// in this stub moves a body by its velocity, whereas Unity's physics moves bodies each
        /// step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force * (Host.frameTime / mass);
    }

    // One contact step a frame: boxes that overlap enter, stay, or trigger once.
    internal static class Physics2D
    {
        /// <summary>
        /// Needs no Rigidbody2D, never pushes bodies apart and sends no exit or trigger-stay
        /// messages, unlike Unity's 2D physics.
        /// </summary>
        internal static void Step()
        {
            BoxCollider2D[] boxes = Host.Live<BoxCollider2D>();
            foreach (BoxCollider2D box in boxes)
                box.contacts.RemoveWhere(other => !boxes.Contains(other) || !box.Overlaps(other));
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (a.gameObject == b.gameObject || !a.Overlaps(b) || a.dead || b.dead) continue;
                    bool entered = a.contacts.Add(b) | b.contacts.Add(a);
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (!entered) continue;
                        a.SendMessage("OnTriggerEnter2D", b);
                        b.SendMessage("OnTriggerEnter2D", a);
                    }
                    else
                    {
                        string message = entered ? "OnCollisionEnter2D" : "OnCollisionStay2D";
                        a.SendMessage(message, new Collision2D { gameObject = b.gameObject });
                        b.SendMessage(message, new Collision2D { gameObject = a.gameObject });
                    }
                }
        }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<int, bool> parameters = new Dictionary<int, bool>();

        /// <summary>
        /// Not Unity's hash, so the ids differ from Unity's; the same name still gives the same id.
        /// </summary>
        public static int StringToHash(string name) => name.Aggregate(17, (hash, c) => hash * 31 + c);
        public void SetBool(int id, bool value) => parameters[id] = value;

        // The attack clip swings the trigger colliders under the animator: they enter again.
        public void SetTrigger(int id)
        {
            parameters[id] = true;
            foreach (GameObject part in gameObject.Subtree())
                foreach (BoxCollider2D box in part.components.OfType<BoxCollider2D>().Where(b => b.isTrigger))
                    box.Forget();
        }
    }

    public class AudioClip : Object { }

    // Plays nothing; keeps what it was told to play.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying;
        public AudioClip lastOneShot;
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip shot) => lastOneShot = shot;
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    // The folder Resources beside the build, one asset a file, in name order.
    public static class Resources
    {
        public static T[] LoadAll<T>(string path) where T : Object, new() =>
            Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources", path))
                .OrderBy(file => file, StringComparer.Ordinal)
                .Select(file => new T { name = Path.GetFileNameWithoutExtension(file) }).ToArray();
    }

    // Kept in a plain file, one "key<TAB>value" a line, written on Save.
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        internal static void Open(string file)
        {
            path = file;
            values = File.Exists(file)
                ? File.ReadAllLines(file).Select(line => line.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowLeaderboardUI();
    }
}
