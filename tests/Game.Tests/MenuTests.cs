// Issue: the main menu — UIManager's own work, the top bar, settings, about, quit.
using System;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MenuTests
    {
        static UIManager Menu { get { return UIManager.m_Instance; } }

        /// The menu loaded again, as a race's way back loads it (what the test wrote stands for the
        /// race, so no frame of the old menu runs in between).
        static void Reload()
        {
            Engine.LoadScene("UI");
            // 0.5 s of frames lets the new menu build its top bar before the test reads it.
            Host.Wait(0.5f);
        }

        [Fact]
        public void TopBarShowsWalletLevelStaminaPilotAndMarkerAndKeepsTheWalletAfterARace()
        {
            // A fresh save shows no gold, every stamina point lit, no countdown, the default pilot
            // icon and no achievement marker.
            Play.ToMenu();
            UITopManager top = Menu.m_UITop;
            Assert.Equal("0", top.m_LabelGold.text);
            Assert.All(top.m_SpriteLifes, s => Assert.True(s.gameObject.activeSelf));
            Assert.Equal("", top.CountDownTime_lb.text);
            Assert.Equal("heiying", top.PilotIcon.spriteName);
            Assert.False(top.CJ_Tanhao.activeSelf);

            // What a race and the menu before it wrote: wallet, level, three stamina points spent,
            // the last one 700 s ago, a reached achievement, a chosen pilot.
            GoldInfo.SetGold(1200);
            GoldInfo.SetGem(35);
            LVInfo.SetPlayerLv(5);
            LVInfo.SetExperience(750);
            for (int i = 2; i < 5; i++) Physicals.SetPhysicals(i, "NO");
            Physicals.SetOffHeartTime(DateTime.Now.AddSeconds(-700).ToString("yyyy-MM-dd HH:mm:ss"));
            AchievementInfo.SetAchievement("leijijinbi", 10000);
            linghangyuanInfo.SetPilotID(0);
            Reload();

            top = Menu.m_UITop;
            Assert.Equal("1200", top.m_LabelGold.text);
            Assert.Equal("35", top.m_LabelTcry.text);
            // UIManager's static Gold and Gem also hold the wallet.
            Assert.Equal(1200, UIManager.Gold);
            Assert.Equal(35, UIManager.Gem);
            Assert.Equal(0, UIManager.GamePaySceneID);
            Assert.Equal("5", top.LV_lb.text);
            Assert.Equal("马路杀手", top.Call_lb.text);
            // 750 experience at level 5 fills half the bar.
            Assert.Equal(0.5f, top.ExperienceBar.fillAmount, 3);
            // With three points spent, exactly three stamina sprites stay lit.
            Assert.Equal(3, top.m_SpriteLifes.FindAll(s => s.gameObject.activeSelf).Count);
            // With the last point spent 700 s ago, the countdown must read eight-something
            // minutes.
            Assert.StartsWith("08:", top.CountDownTime_lb.text);
            // The icon comes from the second '|' field of pilot 0's entry.
            Assert.Equal(linghangyuanInfo.LHY_Info[0].Split('|')[1], top.PilotIcon.spriteName);
            Assert.True(top.CJ_Tanhao.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SettingsTurnSoundAndMusicOffAndOnAndHoldAndAboutOpensAndCloses()
        {
            string save = Play.ToMenu();
            Host.Click("SetupBtn");
            Assert.True(Menu.m_UISetup.gameObject.activeSelf);
            Assert.False(Menu.ESC.activeSelf);
            // ONBtn stores IsPlay as NO and OffBtn1 stores IsPlay1 as YES. The menu music plays
            // while IsPlay1 is YES and stops further down once it is NO.
            Host.Click("ONBtn");
            Host.Click("OffBtn1");
            Assert.Equal("NO", PlayerPrefs.GetString("IsPlay"));
            Assert.Equal("YES", PlayerPrefs.GetString("IsPlay1"));
            Assert.True(Menu.MainmenuAudioClip.isPlaying);

            Host.Click("guanyuBtn");
            Assert.Contains("中国电信", Menu.m_UIGYWM.MiaoShu.text);
            // Escape closes only the topmost screen: first about, then settings, which brings back
            // ESC without quitting.
            Host.Key(KeyCode.Escape);
            Assert.False(Menu.m_UIGYWM.gameObject.activeSelf);
            Assert.True(Menu.m_UISetup.gameObject.activeSelf);
            Host.Click("guanyuBtn");
            Host.Click("BrckBtn");
            Assert.False(Menu.m_UIGYWM.gameObject.activeSelf);
            Host.Key(KeyCode.Escape);
            Assert.False(Menu.m_UISetup.gameObject.activeSelf);
            Assert.True(Menu.ESC.activeSelf);
            Assert.False(Engine.QuitRequested);

            // Both settings survive the restart through PlayerPrefs.
            Play.ToMenu(save);
            Assert.False(SetupInfo.IsPlay);
            Assert.True(SetupInfo.IsPlay1);
            Assert.True(Menu.MainmenuAudioClip.isPlaying);
            Host.Click("SetupBtn");
            Host.Click("OffBtn");
            Host.Click("ONBtn1");
            Assert.Equal("YES", PlayerPrefs.GetString("IsPlay"));
            Assert.Equal("NO", PlayerPrefs.GetString("IsPlay1"));
            Assert.False(Menu.MainmenuAudioClip.isPlaying);
            Host.Click("m_UISetup/BackBtn");
            Assert.False(Menu.m_UISetup.gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void EscapeQuitsThroughTheActivityOnDxAndThroughTheEscapeScreenElsewhere()
        {
            Play.ToMenu();
            // With the GameID a new save starts with, Escape quits through the activity and the
            // escape screen never opens.
            Assert.Contains("Exit: the activity", Play.Console(() => Host.Key(KeyCode.Escape)));
            Assert.True(Engine.QuitRequested);
            Assert.False(Menu.m_UIEscapeGame.gameObject.activeSelf);

            Play.ToMenu();
            // With any other GameID, here LT, Escape opens the escape screen: jxBtn closes it and
            // EscBtn quits.
            UIManager.GameID = "LT";
            Host.Key(KeyCode.Escape);
            Assert.True(Menu.m_UIEscapeGame.gameObject.activeSelf);
            Assert.False(Engine.QuitRequested);
            Host.Click("jxBtn");
            Assert.False(Menu.m_UIEscapeGame.gameObject.activeSelf);
            Host.Key(KeyCode.Escape);
            Host.Click("EscBtn");
            Assert.True(Engine.QuitRequested);
            Assert.Empty(Engine.Errors);
        }
    }
}
