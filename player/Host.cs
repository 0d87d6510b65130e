// The start: plays Unity's part. It builds the scenes, runs frames on game time and carries out the
// typed commands (wait, click, type, key, swipe, show, quit). The tests use the same API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Player
{
    public static class Host
    {
        /// Frames run after each input command, so that its result is visible.
        const int SettleFrames = 6;
        static GameServer.Server server;
        static List<KeyValuePair<FieldInfo, object>> statics;

        /// A new start of the game: fresh engine and game state, PlayerPrefs kept in dataDir
        /// (GAME_DATA_DIR when null), the server stand-in running, then the "Logo" scene.
        public static void Start(string dataDir = null)
        {
            if (dataDir != null) Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
            // The game parses its numbers with the device's culture, which wrote them with a point.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            ResetStatics();
            Scenes.Register();
            Engine.Reset();
            if (server != null) { server.Dispose(); server = null; }
            server = GameServer.Server.Start();
            Environment.SetEnvironmentVariable("GAME_SERVER_URL", server.Url);
            Engine.LoadScene("Logo");
        }

        /// Puts every static field of the game back to its value at the first start.
        static void ResetStatics()
        {
            if (statics == null)
            {
                statics = new List<KeyValuePair<FieldInfo, object>>();
                foreach (Type t in new[] { typeof(UIManager).Assembly, typeof(UILabel).Assembly }.SelectMany(a => a.GetTypes()))
                {
                    if (t.IsGenericTypeDefinition) continue;
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral && !f.IsInitOnly) statics.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
                }
            }
            foreach (var s in statics) s.Key.SetValue(null, Copy(s.Value));
        }

        static object Copy(object v)
        {
            if (v is Array) return ((Array)v).Clone();
            if (v is System.Collections.IList && v.GetType().IsGenericType)
                return Activator.CreateInstance(v.GetType(), v);
            return v;
        }

        public static void Wait(float seconds) { Engine.Run(seconds); }

        static void Settle() { for (int i = 0; i < SettleFrames && !Engine.QuitRequested; i++) Engine.Step(); }

        /// The active object of that name or path, or null.
        public static GameObject Find(string name) { return Engine.Find(name); }

        /// A finger tap on the object: NGUI sends it the OnClick message.
        public static bool Click(string name)
        {
            GameObject go = Find(name);
            if (go == null) { Console.WriteLine("no active object " + name); return false; }
            go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
            Settle();
            return true;
        }

        /// Types text into the input label of that name, as the on-screen keyboard does.
        public static bool Type(string name, string text)
        {
            GameObject go = Find(name);
            UILabel label = go == null ? null : go.GetComponent<UILabel>() ?? go.GetComponentInChildren<UILabel>();
            if (label == null) { Console.WriteLine("no active input label " + name); return false; }
            label.text = text;
            Settle();
            return true;
        }

        public static void Key(KeyCode key)
        {
            Engine.QueueInput(() => Input.PressKey(key));
            Settle();
        }

        /// A one-finger swipe across the screen: it begins, moves and ends over four frames.
        public static void Swipe(string direction)
        {
            Vector2 d = direction == "left" ? new Vector2(-1, 0) : direction == "right" ? new Vector2(1, 0)
                : direction == "up" ? new Vector2(0, 1) : new Vector2(0, -1);
            Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f);
            List<Action> frames = new List<Action>();
            float[] steps = { 0f, 60f, 150f, 200f };
            for (int i = 0; i < steps.Length; i++)
            {
                Touch t = new Touch { position = from + d * steps[i], phase = i == 0 ? TouchPhase.Began : i == steps.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved };
                frames.Add(() => Input.SetTouch(t));
            }
            Engine.QueueInput(frames.ToArray());
            Settle();
        }

        /// What the screen shows: each active object's path with its label text, sprite or button.
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                sb.Append(PathOf(go));
                UILabel l = go.GetComponent<UILabel>();
                if (l != null && l.enabled) sb.Append(" \"").Append(l.text).Append('"');
                UISprite s = go.GetComponent<UISprite>();
                if (s != null && s.enabled) sb.Append(" [").Append(s.spriteName).Append(']');
                if (go.GetComponent<UIButton>() != null || go.GetComponent<UIEventListener>() != null) sb.Append(" (button)");
                sb.Append('\n');
            }
            return sb.ToString();
        }

        public static string PathOf(GameObject go)
        {
            string p = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent) p = t.gameObject.name + "/" + p;
            return p;
        }

        /// Carries out one typed command; false when the run should end.
        public static bool Execute(string line)
        {
            string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return true;
            switch (w[0])
            {
                case "wait": Wait(w.Length > 1 ? float.Parse(w[1], CultureInfo.InvariantCulture) : 1f); break;
                case "click": if (w.Length > 1) Click(line.Trim().Substring(6).Trim()); break;
                case "type": if (w.Length > 1) Type(w[1], w.Length > 2 ? w[2] : ""); break;
                case "key": if (w.Length > 1) Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
                case "swipe": if (w.Length > 1) Swipe(w[1]); break;
                case "show": Console.Write(Show()); break;
                case "quit": return false;
                default: Console.WriteLine("commands: wait SECONDS, click NAME, type NAME TEXT, key KEY, swipe left|right|up|down, show, quit"); break;
            }
            return !Engine.QuitRequested;
        }

        /// Ends the run: the server stand-in stops and PlayerPrefs are written.
        public static void Stop()
        {
            PlayerPrefs.Save();
            if (server != null) { server.Dispose(); server = null; }
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.OutputEncoding = Encoding.UTF8;
            Host.Start();
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
                if (!Host.Execute(line)) break;
            Host.Stop();
        }
    }
}
