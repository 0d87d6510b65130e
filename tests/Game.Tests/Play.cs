// Test helpers: a new start of the game with PlayerPrefs in a temporary folder, and the way
// through the title screen to the menu.
using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public static class Play
    {
        public static string NewSave()
        {
            string d = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// A new start (the "Logo" scene); the same save folder when given.
        public static string Start(string save = null)
        {
            save = save ?? NewSave();
            Host.Start(save);
            return save;
        }

        /// Title → OK → the menu scene.
        public static string ToMenu(string save = null)
        {
            save = Start(save);
            Host.Wait(3.5f);
            Host.Click("OkBtn");
            WaitForScene("UI");
            Host.Wait(0.5f);
            return save;
        }

        /// What the console shows while the action runs.
        public static string Console(Action action)
        {
            TextWriter old = System.Console.Out;
            StringWriter w = new StringWriter();
            System.Console.SetOut(w);
            try { action(); }
            finally { System.Console.SetOut(old); }
            return w.ToString();
        }

        public static GameObject Find(string name) { return Host.Find(name); }
        public static bool Shown(string name) { return Find(name) != null; }
        public static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }
        public static string Sprite(string name) { return Find(name).GetComponent<UISprite>().spriteName; }

        /// Runs frames until the condition holds (at most that much game time).
        public static void WaitFor(Func<bool> done, float seconds)
        {
            for (int i = 0; i < seconds * 30 && !done(); i++) Engine.Step();
            Assert.True(done());
        }

        /// Runs frames until the scene is loaded.
        public static void WaitForScene(string scene)
        {
            for (int i = 0; i < 400 && Engine.loadedLevelName != scene; i++) Engine.Step();
            Assert.Equal(scene, Engine.loadedLevelName);
        }
    }
}
