// Stand-in for Unity's built-in components and assets: plain physics (axis-aligned boxes,
// triggers, a character controller on the ground plane y = 0, rigidbody velocity), cameras,
// animation, audio, particles, renderers, textures, GUI, and the Android bridge (the activity
// stand-in). Nothing is drawn or heard: each keeps the state that the game reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
        bool enabledFlag = true;
        public bool enabled { get { return enabledFlag; } set { enabledFlag = value; } }
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
        internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
        internal virtual Vector3 LocalSize { get { return Vector3.one; } }
        /// <summary>
        /// Bounds are an axis-aligned box built from the lossy scale and the local size, so the
        /// object's rotation never turns the box; Unity's colliders rotate with the object.
        /// </summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(LocalCenter);
            Vector3 s = Vector3.Scale(transform.lossyScale, LocalSize);
            Vector3 h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2f;
            min = c - h; max = c + h;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public class CharacterController : Collider
    {
        public Vector3 center = Vector3.zero;
        public float radius = 0.5f;
        public float height = 2f;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }
        /// This frame's moves so far: the object's colliders reach back over them to touch what they crossed.
        internal Vector3 frameMotion;
        internal override Vector3 LocalCenter { get { return center; } }
        /// <summary>
        /// The controller is treated as a box, radius * 2 wide and deep and height tall, where
        /// Unity uses a capsule.
        /// </summary>
        internal override Vector3 LocalSize { get { return new Vector3(radius * 2f, height, radius * 2f); } }
        /// Moves the object; the ground is the plane y = 0.
        public CollisionFlags Move(Vector3 motion)
        {
            // Only the plane y = 0 stops the move: other colliders in the way are passed through,
            // while Unity's CharacterController slides along them.
            Vector3 p = transform.position + motion;
            isGrounded = p.y <= 0f;
            if (isGrounded) p.y = 0f;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            frameMotion += p - transform.position;
            transform.position = p;
            return isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
    }

    /// <summary>
    /// Only None and Below exist here; Unity also has Sides and Above.
    /// </summary>
    [Flags] public enum CollisionFlags { None = 0, Below = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        /// <summary>
        /// The velocity changes at once, by force / mass times the frame step, where Unity applies
        /// the force at the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force / mass * Engine.FrameStep; }
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
        public Collider collider { get; internal set; }
    }

    /// Each frame after Update: rigidbodies move by their velocity (gravity down to the ground
    /// plane), then every pair of overlapping colliders of two objects (one of them with a
    /// rigidbody or a character controller, as Unity asks) of which one is a trigger gets
    /// OnTriggerEnter once on both sides, and OnTriggerExit when they part; solid pairs get
    /// OnCollisionEnter/OnCollisionExit the same way.
    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        static readonly Dictionary<Collider, Vector3> lastMin = new Dictionary<Collider, Vector3>();

        internal static void Reset() { touching.Clear(); lastMin.Clear(); }
        internal static void Forget(Component c) { touching.RemoveWhere(p => p.Item1 == c || p.Item2 == c); }

        /// <summary>
        /// Overlapping colliders only get messages here; nothing pushes solid bodies apart, unlike
        /// Unity's physics.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            foreach (Rigidbody rb in Engine.AllComponents().OfType<Rigidbody>().ToList())
            {
                if (rb.isKinematic || !rb.gameObject.activeInHierarchy) continue;
                if (rb.useGravity) rb.velocity += gravity * dt;
                rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
                Vector3 p = rb.transform.position + rb.velocity * dt;
                if (p.y < 0f && rb.transform.position.y >= 0f) { p.y = 0f; rb.velocity.y = 0f; }
                rb.transform.position = p;
            }

            List<Collider> all = Engine.AllComponents().OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
            var boxes = all.Select(c =>
            {
                Vector3 mn, mx;
                c.Bounds(out mn, out mx);
                CharacterController mover = c.gameObject.GetComponentInParent<CharacterController>();
                Vector3 moved = mover == null ? Vector3.zero : mover.frameMotion, last;
                bool still = mover == null && lastMin.TryGetValue(c, out last) && last == mn;
                // The z span the box covered this frame, which bounds the pairs to look at.
                return (c, mn, mx, moved, still, near: Math.Min(mn.z, mn.z - moved.z), far: Math.Max(mx.z, mx.z - moved.z),
                    body: c is CharacterController || c.attachedRigidbody != null);
            }).OrderBy(b => b.near).ToList();
            foreach (CharacterController cc in all.OfType<CharacterController>()) cc.frameMotion = Vector3.zero;
            lastMin.Clear();
            foreach (var b in boxes) lastMin[b.c] = b.mn;
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count && boxes[j].near <= boxes[i].far; j++)
                {
                    var a = boxes[i]; var b = boxes[j];
                    if (a.c.transform.root == b.c.transform.root || !a.body && !b.body) continue;
                    bool overlap = a.mn.x <= b.mx.x && b.mn.x <= a.mx.x && a.mn.y <= b.mx.y && b.mn.y <= a.mx.y && a.mn.z <= b.mx.z && b.mn.z <= a.mx.z;
                    // A box moved this frame by CharacterController.Move also touches what stood still on its way.
                    if (!overlap && !(b.still && Crossed(a.mn, a.mx, a.moved, b.mn, b.mx)) && !(a.still && Crossed(b.mn, b.mx, b.moved, a.mn, a.mx))) continue;
                    now.Add(a.c.id < b.c.id ? (a.c, b.c) : (b.c, a.c));
                }
            foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) { touching.Add(p); Notify(p, true); }
            foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) { touching.Remove(p); Notify(p, false); }
        }

        /// Whether the box [mn, mx], moved back along `moved` (to where it stood at the frame's
        /// start), touches the box [bmn, bmx] somewhere on the way.
        static bool Crossed(Vector3 mn, Vector3 mx, Vector3 moved, Vector3 bmn, Vector3 bmx)
        {
            if (moved == Vector3.zero) return false;
            float from = 0f, to = 1f;
            for (int k = 0; k < 3; k++)
            {
                if (Math.Abs(moved[k]) < 1e-6f) { if (mn[k] > bmx[k] || bmn[k] > mx[k]) return false; continue; }
                float s1 = (mn[k] - bmx[k]) / moved[k], s2 = (mx[k] - bmn[k]) / moved[k];
                from = Math.Max(from, Math.Min(s1, s2));
                to = Math.Min(to, Math.Max(s1, s2));
            }
            return from <= to;
        }

        static void Notify((Collider, Collider) p, bool enter)
        {
            bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
            Send(p.Item1, p.Item2, trigger, enter);
            Send(p.Item2, p.Item1, trigger, enter);
        }

        static void Send(Collider self, Collider other, bool trigger, bool enter)
        {
            if (self.destroyed || other.destroyed || !self.gameObject.activeInHierarchy) return;
            if (trigger) self.gameObject.SendMessage(enter ? "OnTriggerEnter" : "OnTriggerExit", other, SendMessageOptions.DontRequireReceiver);
            else self.gameObject.SendMessage(enter ? "OnCollisionEnter" : "OnCollisionExit", new Collision { gameObject = other.gameObject, collider = other }, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public static Camera main
        {
            get { return Engine.AllComponents().OfType<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.tag == "MainCamera"); }
        }
        /// Nothing is drawn, so a point keeps its coordinates between world and screen.
        public Vector3 WorldToScreenPoint(Vector3 p) { return p; }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    /// Plays named clips for their length in game time.
    public class Animation : Behaviour
    {
        readonly List<AnimationClip> clips = new List<AnimationClip>();
        string playing;
        float endsAt;
        public AnimationClip clip { get { return clips.FirstOrDefault(); } }
        public void AddClip(AnimationClip c, string name) { c.name = name; clips.RemoveAll(x => x.name == name); clips.Add(c); }
        public AnimationClip GetClip(string name) { return clips.FirstOrDefault(c => c.name == name); }
        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string name)
        {
            AnimationClip c = GetClip(name);
            if (c == null) return false;
            playing = name;
            endsAt = Time.time + c.length;
            return true;
        }
        public void Stop() { playing = null; }
        public bool IsPlaying(string name) { return playing == name && Time.time < endsAt; }
        public bool isPlaying { get { return playing != null && Time.time < endsAt; } }
        internal override void CopyFrom(Component src) { clips.AddRange(((Animation)src).clips); }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, because there is no clip to end; in Unity it turns
        /// false when a non-looping clip finishes.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        /// <summary>
        /// withChildren is ignored, and isPlaying never turns false again.
        /// </summary>
        public void Play(bool withChildren) { isPlaying = true; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
    }

    public class Renderer : Component
    {
        Material mat;
        /// <summary>
        /// With no material set, the getter makes a new default Material; Unity gives a copy of the
        /// renderer's shared material instead.
        /// </summary>
        public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
    }
    public class MeshRenderer : Renderer { }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public enum TextureFormat { RGB24 = 3 }

    /// Keeps its pixels; the screen it reads is blank, as nothing is drawn.
    public class Texture2D : Texture
    {
        byte[] rgb;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGB24, false) { }
        /// <summary>
        /// format and mipmap are ignored: every pixel is always 3 bytes of RGB.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height;
            rgb = new byte[width * height * 3];
        }
        /// <summary>
        /// The source rectangle and the destination are ignored, and the whole texture is zeroed,
        /// where Unity copies that screen region to (destX, destY).
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { Array.Clear(rgb, 0, rgb.Length); }
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
                for (int y = 0; y < height; y++) { z.WriteByte(0); z.Write(rgb, y * width * 3, width * 3); }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            Chunk(png, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static byte[] Be(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(Be(data.Length), 0, 4); s.Write(head, 0, 4); s.Write(data, 0, data.Length);
            uint crc = 0xffffffff;
            foreach (byte b in head.Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(Be((int)~crc), 0, 4);
        }
    }

    public class GUISkin : Object { }
    public static class GUILayout
    {
        /// <summary>
        /// Draws nothing and ignores its options.
        /// </summary>
        public static void Label(string text, params object[] options) { }
    }

    /// The Android bridge. "com.unity3d.player.UnityPlayer".currentActivity is the activity
    /// stand-in: carrier billing that answers unpaid, exit, and "more games" with no store here.
    public class AndroidJavaObject
    {
        /// The billing answer for a purchase ("code,name,price"): "0" unpaid. Only a test changes it.
        public static Func<string, string> BillingAnswer = purchase => "0";
        internal AndroidJavaObject() { }
        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "U3dToAndroid":
                    string purchase = args.Length > 0 ? Convert.ToString(args[0]) : "";
                    Console.WriteLine("Billing request: " + purchase);
                    // The answer comes back later, as UnitySendMessage would send it.
                    Engine.Post(() =>
                    {
                        string answer = BillingAnswer(purchase);
                        foreach (GameObject go in Engine.SceneObjects().ToList())
                            if (go.activeInHierarchy && go.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethod("IsPay") != null))
                                go.SendMessage("IsPay", answer, SendMessageOptions.DontRequireReceiver);
                    });
                    break;
                case "EsitGame":
                    Console.WriteLine("Exit: the activity ends the game.");
                    Application.Quit();
                    break;
                case "gengduoGame":
                    Console.WriteLine("More games: there is no app store to open here.");
                    break;
                default:
                    Console.WriteLine("Android call " + methodName + " has no Android side here.");
                    break;
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }
        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return (T)(object)activity;
            return default(T);
        }
    }
}
