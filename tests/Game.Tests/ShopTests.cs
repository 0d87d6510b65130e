// Issue: the menu's shop and rewards — props, pilots, stamina, daily tasks, collection, packs,
// mall, VIP.
using System;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public static class ShopPlay
    {
        /// A save prepared before the first start (wallet, counters), then title → OK → menu.
        public static void Menu(int gold, int gems, Action prefs = null)
        {
            string save = Play.Start();
            GoldInfo.SetGold(gold);
            GoldInfo.SetGem(gems);
            if (prefs != null) prefs();
            PlayerPrefs.Save();
            Play.ToMenu(save);
        }

        /// Clicks the menu's button (top or bottom bar) that opens a screen.
        public static void Open(string button) { Assert.True(Host.Click(button), button); }
    }

    public class ShopTests
    {
        static UIManager UIM { get { return UIManager.m_Instance; } }

        [Fact]
        public void PropsAreBoughtAndUpgradedWithGems()
        {
            // Three hundred gems and no gold, so any gold cost in this test would show up as a
            // failed buy rather than a spent balance.
            ShopPlay.Menu(0, 300);
            ShopPlay.Open("m_PropBtn");
            // The prop screen's first count label starts at zero on a fresh save.
            Assert.Equal("0", Play.Text("PropNum0"));
            Host.Click("PropBuy1");
            Host.Click("PropBuy2");
            Host.Click("PropBuy3");
            // One click on each buy button gives props 0, 1 and 2 counts of 5, 8 and 5, and the
            // gem balance drops from 300 to 255, so the three buys cost 45 gems together.
            Assert.Equal(new[] { 5, 8, 5 }, new[] { PropInfo.GetPropNum("0"), PropInfo.GetPropNum("1"), PropInfo.GetPropNum("2") });
            Assert.Equal("8", Play.Text("PropNum1"));
            Assert.Equal(255, GoldInfo.GetGem());
            // The label for prop 0 at level 0 reads 2.3S and, after one upgrade, 2.6S.
            Assert.Equal("2.3S", Play.Text("UIPropUpdate0/Timelb"));
            Host.Click("UIPropUpdate0/UpdateBtn");
            Assert.Equal(1, PropInfo.GetPropLv(0));
            Assert.Equal("2.6S", Play.Text("UIPropUpdate0/Timelb"));
            // Four more upgrades bring prop 0 from level 1 to level 5.
            for (int i = 0; i < 4; i++) Host.Click("UIPropUpdate0/UpdateBtn");
            Assert.Equal(5, PropInfo.GetPropLv(0));
            // The five upgrades cost 180 gems in total, leaving 255 - 180 = 75.
            Assert.Equal(255 - 180, GoldInfo.GetGem());
            Assert.Equal("4.3S", Play.Text("UIPropUpdate0/Timelb"));
            // At level 5 the upgrade button is hidden and the max button is shown in its place.
            Assert.False(Play.Shown("UIPropUpdate0/UpdateBtn"));
            Assert.True(Play.Shown("UIPropUpdate0/MaxBtnMax"));
            Host.Click("m_UIProp/BackBtn");
            Assert.False(UIM.m_UIProp.gameObject.activeSelf);
            // Engine.Errors gathers the errors logged during the test, so each test ends by
            // requiring that none were logged.
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PilotsAreBrowsedBoughtSelectedAndDeselected()
        {
            // One hundred gems are enough for exactly one pilot that costs 50.
            ShopPlay.Menu(0, 100);
            ShopPlay.Open("PilotBtn");
            Assert.Equal("布莱恩", Play.Text("m_UIPilot/Name"));
            // The left arrow is hidden while the first pilot is shown.
            Assert.False(Play.Shown("m_UIPilot/LeftBtn"));
            Host.Click("m_UIPilot/RightBtn");
            // The second between the click and the check lets the slide to the next pilot finish
            // before the name and icon position are read.
            Host.Wait(1f);
            Assert.Equal("肖恩", Play.Text("m_UIPilot/Name"));
            // The precision argument of 1 compares the x position rounded to one decimal place.
            Assert.Equal(-1394f, UIM.m_UIPilot.Icon.transform.localPosition.x, 1);
            Host.Click("m_UIPilot/BuyBtn");
            // Buying pilot 1 stores "YES" for it and takes 50 gems, leaving 50 of the 100.
            Assert.Equal("YES", linghangyuanInfo.GetPilotIsBuy(1));
            Assert.Equal(50, GoldInfo.GetGem());
            Host.Click("XZBtn");
            // XZBtn selects the bought pilot, after which XXBtn is shown so the choice can be
            // undone.
            Assert.Equal(1, linghangyuanInfo.GetPilotID());
            Assert.True(Play.Shown("XXBtn"));
            Host.Click("m_UIPilot/BackBtn");
            // Going back to the menu copies the selected pilot's name and icon into the top bar.
            Assert.Equal("肖恩", UIM.m_UITop.PilotName.text);
            Assert.Equal("nan2", UIM.m_UITop.PilotIcon.spriteName);
            ShopPlay.Open("PilotBtn");
            Host.Click("XXBtn");
            // XXBtn clears the selection to -1, and the top bar then shows the heiying icon.
            Assert.Equal(-1, linghangyuanInfo.GetPilotID());
            Host.Click("m_UIPilot/BackBtn");
            Assert.Equal("heiying", UIM.m_UITop.PilotIcon.spriteName);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StaminaIsRefilledForTwentyGemsElseTheGemTabOpens()
        {
            // The callback runs between setting the wallet and saving, so its stamina changes are
            // in the save that the menu loads.
            ShopPlay.Menu(0, 25, () =>
            {
                // Marking slots 3 and 4 as "NO" and setting the off-heart time to now leaves 3 of
                // the 5 stamina points.
                Physicals.SetPhysicals(3, "NO");
                Physicals.SetPhysicals(4, "NO");
                Physicals.SetOffHeartTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            });
            Assert.Equal(3, Physicals.GetPhysicalNumber());
            ShopPlay.Open("BuyTLBtn");
            Host.Click("m_UIBuyTiLi/BuyBtn");
            // A refill costs 20 gems (25 → 5) and brings stamina back to 5.
            Assert.Equal(5, Physicals.GetPhysicalNumber());
            Assert.Equal(5, GoldInfo.GetGem());
            // The stamina screen closes after a successful buy.
            Assert.False(UIM.m_UIBuyTiLi.gameObject.activeSelf);
            ShopPlay.Open("BuyTLBtn");
            Host.Click("m_UIBuyTiLi/BuyBtn");
            // With 5 gems the second buy cannot be paid, so the gold mall opens on its gem tab,
            // and the gold tab stays hidden.
            Assert.True(Play.Shown("m_UIGoldMall/m_UIBuyGem"));
            Assert.False(Play.Shown("m_UIGoldMall/m_UIBuyGold"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void DailyTasksShowProgressAndSkippingOneRaisesTheMultiplier()
        {
            // The callback sets task 0's progress to 3 before the save is loaded.
            ShopPlay.Menu(10000, 0, () => DailyTasksInfo.SetDailyTaskProgress(0, 3));
            ShopPlay.Open("DailyActivitiesBtn");
            // The entry for the drawn task is split on '|': field 1 is the description, field 2
            // the goal count and field 3 the gold the skip costs.
            string[] task = DailyTasksInfo.DailyTask_str[DailyTasksInfo.RandomTaskID].Split('|');
            Assert.Equal(task[1], Play.Text("UITasks0/TasksDescription"));
            // Progress is shown as "3 / goal", taking the goal from the same entry.
            Assert.Equal("3 / " + task[2], Play.Text("UITasks0/TasksSchedule"));
            Assert.Equal("x1", UIM.m_UIDailyTasks.X_Number.spriteName);
            Host.Click("UITasks0/SkipBtn");
            // Skipping a task sets its state to 2, shows it as complete and charges field 3 of its
            // entry in gold.
            Assert.Equal(2, DailyTasksInfo.GetIsDailyTask(0));
            Assert.True(Play.Shown("UITasks0/TasksComplete"));
            Assert.Equal(10000 - int.Parse(task[3]), GoldInfo.GetGold());
            // After one skipped task the multiplier sprite goes from x1 to x3.
            Assert.Equal("x3", UIM.m_UIDailyTasks.X_Number.spriteName);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void CollectionPaysOnceADayAndMedalsDrawGems()
        {
            // Today's date is stored as the same-day date, the first four figures are marked "YES"
            // and 200 medals are added before the menu loads.
            ShopPlay.Menu(0, 0, () =>
            {
                CollectionInfo.SetSameDayDate(DateTime.Now.ToString("yyyy-MM-dd"));
                for (int i = 0; i < 4; i++) CollectionInfo.SetFig(i, "YES");
                CollectionInfo.SetMedal(200);
            });
            ShopPlay.Open("CollectionBtn");
            // Opening the collection pays 12 gems.
            Assert.Equal(12, GoldInfo.GetGem());
            Assert.True(Play.Shown("CompleteBtn"));
            Assert.True(Play.Shown("FigUI3"));
            Host.Click("m_UICollection/BackBtn");
            ShopPlay.Open("CollectionBtn");
            // Opening it again in the same session pays nothing more; the balance stays at 12.
            Assert.Equal(12, GoldInfo.GetGem());
            Host.Click("MedalDrawBtn1");
            // The first medal draw takes 100 of the 200 medals and pays 5 gems (12 → 17).
            Assert.Equal(17, GoldInfo.GetGem());
            Assert.Equal("X100", Play.Text("Medal_lb"));
            Host.Click("MedalDrawBtn2");
            Assert.Equal(17, GoldInfo.GetGem());
            // The second medal draw with the remaining 100 medals pays no gems and spends no
            // medals.
            Assert.Equal(100, CollectionInfo.GetMedal());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PaidItemsGrantTheirRewardOnlyWhenPaid()
        {
            ShopPlay.Menu(0, 0);
            // The five buy clicks (two packages, one gold item, one gem item and VIP) all go
            // through billing, once with the default answer and once with billing set to succeed.
            Action buyAll = () =>
            {
                ShopPlay.Open("m_PackageBtn");
                Host.Click("BuyBtn1");
                Host.Click("BuyBtn4");
                Host.Click("m_UIPackage/BackBtn");
                ShopPlay.Open("BuyGoldBtn");
                Host.Click("UIGoldType0/BuyBtn");
                // The gem tab is opened inside the gold mall before its first gem item is bought.
                Host.Click("m_UIGoldMall/BuyGemBtn");
                Host.Click("UIGenType0/BuyBtn");
                Host.Click("m_UIGoldMall/BackBtn");
                ShopPlay.Open("m_VIPBtn");
                Host.Click("BuyVip");
                Host.Wait(1f);
                Host.Click("m_UIBuyVIP/BackBtn");
            };
            // Play.Console runs buyAll and returns what it printed.
            string console = Play.Console(buyAll);
            // Splitting on "Billing request" gives one more part than the number of times the text
            // appears, so 6 parts mean 5 requests, one for each buy click.
            Assert.Equal(6, console.Split("Billing request").Length);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { GoldInfo.GetGold(), GoldInfo.GetGem(), PackageInfo.GetPackage(0), UIM.m_UITop.vip });
            // Unpaid, the package does not add car 11 to the hero's cars.
            Assert.DoesNotContain(11, Hero.Instance.HeroCarAttDic.Keys);
            try
            {
                // Every purchase is answered "1" for the second run, and the finally block puts
                // back the "0" answer even if a click throws, so later tests see unpaid billing.
                AndroidJavaObject.BillingAnswer = purchase => "1";
                buyAll();
            }
            finally { AndroidJavaObject.BillingAnswer = purchase => "0"; }
            // The paid gold items add 8000, 30000 and 1000 gold, 39000 in total.
            Assert.Equal(8000 + 30000 + 1000, GoldInfo.GetGold());
            // The gems come to 300 + 10 = 310.
            Assert.Equal(300 + 10, GoldInfo.GetGem());
            Assert.Equal(1, PackageInfo.GetPackage(0));
            // After package 0 is bought once, its entry in the package screen is hidden.
            Assert.False(UIM.m_UIPackage.PackageObjs[0].activeSelf);
            Assert.Contains(11, UIDataPersist.ReadHeroCar());
            Assert.Equal(1, UIM.m_UITop.vip);
            Assert.Empty(Engine.Errors);
        }
    }
}
