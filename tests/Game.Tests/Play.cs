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
            for (int i = 0; i < 400 && Engine.loadedLevelName != "UI"; i++) Engine.Step();
            Assert.Equal("UI", Engine.loadedLevelName);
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
    }
}
