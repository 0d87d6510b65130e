// Issue: achievements — the missing row view.
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AchievementTests
    {
        /// <summary>
        /// Because this property is named Screen, it hides UnityEngine.Screen everywhere in this
        /// class.
        /// </summary>
        static UIAchievement Screen { get { return UIManager.m_Instance.m_UIAchievement; } }

        [Fact]
        public void TheListShowsEachAchievementAndBackClosesIt()
        {
            ShopPlay.Menu(0, 0, () =>
            {
                AchievementInfo.SetAchievement("leijijinbi", 10000);
                AchievementInfo.SetAchievement("leijimishu", 100000);
            });
            ShopPlay.Open("AchievementBtn");
            // The list must hold one row per entry of AchievementInfo.Achievement, counted as
            // children of the list's root.
            Assert.Equal(AchievementInfo.Achievement.Length, Screen.Root.transform.childCount);
            AchievementView row = Screen.MyAchievement[1];
            // Row 1 is the 30000-gold tier. Its 10000 of 30000 gives the label 10000/30000 and a
            // fill of 1/3, checked to three decimals. The tier is not reached, so its claim button
            // stays hidden.
            Assert.Equal("累计获得30000个金币", row.Description_lb.text);
            Assert.Equal("10000/30000", row.Progress_lb.text);
            Assert.Equal("3", row.Num_lb.text);
            Assert.Equal("Diamonds", row.Icon.spriteName);
            Assert.Equal(1 / 3f, row.ProgressUI.fillAmount, 3);
            Assert.False(row.ReceiveBtn.gameObject.activeInHierarchy);
            // The distance tiers rise: tier 3 is still far off at tier 1's total.
            Assert.Equal("100000/1000000", Screen.MyAchievement[5].Progress_lb.text);
            // No tier has been claimed yet, so the count reads 0 of all achievements.
            Assert.Equal("进度完成:0/" + AchievementInfo.Achievement.Length, Screen.Progress_lb.text);
            Host.Click("m_UIAchievement/BackBtn");
            Assert.False(Screen.gameObject.activeSelf);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AReachedAchievementIsClaimedOnceAndPays()
        {
            // The save starts with 500 gold and holds 1500 after the claim, so tier 0 pays 1000
            // gold.
            ShopPlay.Menu(500, 0, () => AchievementInfo.SetAchievement("leijijinbi", 10000));
            Assert.True(UIManager.m_Instance.m_UITop.CJ_Tanhao.activeSelf);
            ShopPlay.Open("AchievementBtn");
            // Only the tier that 10000 gold reaches shows a claim button, so the click below can
            // only hit that row.
            Assert.Single(Screen.MyAchievement, r => r.ReceiveBtn.gameObject.activeSelf);
            Host.Click("AchievementView(Clone)/ReceiveBtn");
            Assert.Equal(1500, GoldInfo.GetGold());
            Assert.Equal("YES", AchievementInfo.GetIsYes(0));
            Assert.True(Screen.MyAchievement[0].wancheng.activeSelf);
            // After the claim, the button is gone and the top bar's marker is off, so the reward
            // cannot be taken twice.
            Assert.Null(Play.Find("AchievementView(Clone)/ReceiveBtn"));
            Assert.False(UIManager.m_Instance.m_UITop.CJ_Tanhao.activeSelf);
            Assert.Equal("进度完成:1/" + AchievementInfo.Achievement.Length, Screen.Progress_lb.text);
            Assert.Empty(Engine.Errors);
        }
    }
}
