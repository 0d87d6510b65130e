// Issue: the scripts that no game screen calls (screenshot sharing, the text check, NGUI's
// inventory examples).
using System.IO;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ExtrasTests
    {
        [Fact]
        public void ShareButtonTakesTheScreenshotAndSharesItTwoSecondsLater()
        {
            string save = Play.ToMenu();
            string shared = Path.Combine(save, "ShareSDK", "share_QZone.json");
            // The old screenshot is deleted first, so the read below proves this click wrote it.
            File.Delete("/mnt/sdcard/qmjs/Screenshot.png");
            Host.Click("FX_btn");
            byte[] png = File.ReadAllBytes("/mnt/sdcard/qmjs/Screenshot.png");
            // The bytes 137, 80, 78, 71 begin the PNG file signature.
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[0..4]);
            // Sharing is delayed: nothing is written right after the click, and the share file
            // appears only after the two-second wait.
            Assert.False(File.Exists(shared));
            Host.Wait(2f);
            string text = File.ReadAllText(shared);
            Assert.Contains("\"image\":\"/mnt/sdcard/qmjs/Screenshot.png\"", text);
            Assert.Contains("全民竞速好酷喔", text);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AsyncImageDownloadSavesTheScreenshotAtTheEndOfItsFirstFrame()
        {
            string save = Play.Start();
            Scenes.Obj<AsyncImageDownload>("Capture");
            // 0.1 s lets the first frame end, after which the screenshot must be in the save
            // folder.
            Host.Wait(0.1f);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes(Path.Combine(save, "Screenshot.png"))[0..4]);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TextShowsTheFileNameResource()
        {
            Play.Start();
            UILabel label = Scenes.Obj<UILabel>("Label");
            // uil is assigned before Host.Wait lets any frame run.
            Scenes.Obj<Text>("Text").uil = label;
            Host.Wait(0.1f);
            Assert.Equal("FileName", label.text);
        }

        [Fact]
        public void EquipItemsAndEquipRandomItemEquipFromTheDatabase()
        {
            Play.Start();
            InvDatabase db = Scenes.Obj<InvDatabase>("Database");
            db.items.Add(new InvBaseItem { id = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, minItemLevel = 3, maxItemLevel = 5 });
            db.items.Add(new InvBaseItem { id = 2, name = "Helmet", slot = InvBaseItem.Slot.Head });
            GameObject hero = Scenes.Obj("Hero");
            // ID 9 is not in the database; the test expects it to be skipped while items 1 and 2
            // are equipped.
            hero.AddComponent<EquipItems>().itemIDs = new[] { 1, 2, 9 };
            Host.Wait(0.1f);
            InvEquipment worn = hero.GetComponent<InvEquipment>();
            InvGameItem sword = worn.GetItem(InvBaseItem.Slot.Weapon);
            Assert.Equal("Sword", sword.baseItem.name);
            // The sword's level is drawn within its own range of 3 to 5.
            Assert.InRange(sword.itemLevel, 3, 5);
            Assert.Equal("Helmet", worn.GetItem(InvBaseItem.Slot.Head).baseItem.name);
            // EquipItems removes itself once it has equipped the items.
            Assert.Null(hero.GetComponent<EquipItems>());

            InvEquipment other = Scenes.Obj<InvEquipment>("Other");
            Scenes.Obj<EquipRandomItem>("EquipRandom").equipment = other;
            // Seed 1 fixes the random pick, but the assertion accepts either slot, so it holds
            // whichever item is chosen.
            UnityEngine.Random.seed = 1;
            Host.Click("EquipRandom");
            Assert.True(other.GetItem(InvBaseItem.Slot.Weapon) != null || other.GetItem(InvBaseItem.Slot.Head) != null);
            Assert.Empty(Engine.Errors);
        }
    }
}
