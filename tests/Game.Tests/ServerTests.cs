// Issue 7: the game's server — daily sign-in, ranking and its reward, names, profile and titles,
// offline, a race's score in the ranking. The server stand-in keeps its state in the save folder and
// takes its date from GAME_SERVER_DATE, so a later start with a later date is a later day.
using System;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Checks the menu's server features: daily sign-in, the ranking and its rewards, renaming, the
    /// profile and offline behaviour. Each test starts the game on a chosen server day through
    /// Menu, then clicks buttons and checks labels, sprites and saved prefs; Other sends requests
    /// as other devices to fill the ranking. Later days reuse the same save folder, so sign-ins and
    /// rewards carry over between starts. The environment variables and the billing answer are
    /// process-wide, and xUnit disposes each test's instance, so Dispose resets them after every
    /// test.
    /// </summary>
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Every day in these tests is counted from this one, through Day.
        /// </summary>
        const string Monday = "2027-01-04";

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_DATE", null);
            Environment.SetEnvironmentVariable("GAME_OFFLINE", null);
            // "0" makes purchases fail by default, so a test that set "1" leaves no purchases
            // succeeding for the next one.
            AndroidJavaObject.BillingAnswer = purchase => "0";
        }

        /// <summary>
        /// Day(6) is six days on, in the same sign-in week; Day(7) is a week on, the next ranking
        /// week.
        /// </summary>
        static string Day(int days) { return DateTime.Parse(Monday).AddDays(days).ToString("yyyy-MM-dd"); }

        /// A start on that server date with the tutorial done (and the prefs given), to the menu.
        static string Menu(string date, string save = null, Action prefs = null)
        {
            // Must be set before Play.Start, so the game started below sees this date.
            Environment.SetEnvironmentVariable("GAME_SERVER_DATE", date);
            save = Play.Start(save);
            NewProcessInfo.SetNewProcess1(-1);
            if (prefs != null) prefs();
            // The prefs are saved because ToMenu starts the game again on the same save and reads
            // them from disk.
            PlayerPrefs.Save();
            Play.ToMenu(save);
            return save;
        }

        /// Another player's request to the server, as their own game sends it.
        static void Other(string query)
        {
            // A null error means the request reached the server and succeeded.
            Assert.Null(new WWW(Environment.GetEnvironmentVariable("GAME_SERVER_URL") + query).error);
        }


        [Fact]
        public void SigningInPaysEachDayTheBonusesAndTheVipRewardAndMakeUpCostsGems()
        {
            // 20 gems are exactly enough for the four 5-gem make-ups below.
            string save = Menu(Monday, null, () => GoldInfo.SetGem(20));
            Host.Click("DailySigninBtn");
            Assert.Equal("500", Play.Text("Day1/DailyReward"));
            Assert.Equal("gold", Play.Sprite("Day1/Icon"));
            Assert.False(Play.Shown("Day2/Buqian"));
            Host.Click("Day1/Qiandao");
            Assert.Equal(500, GoldInfo.GetGold());
            Assert.True(Play.Shown("Day1/Yes"));
            Assert.False(Play.Shown("Day1/Qiandao"));

            // six days later, a VIP player since then
            Menu(Day(6), save);
            AndroidJavaObject.BillingAnswer = purchase => "1";
            Host.Click("m_VIPBtn");
            Host.Click("BuyVip");
            Host.Wait(0.2f);
            Assert.Equal(1, UIManager.m_Instance.m_UITop.vip);
            Host.Click("DailySigninBtn");
            Assert.True(Play.Shown("Day1/Yes"));
            int prop0 = PropInfo.GetPropNum("0");
            // The four make-ups for days 2 to 5 cost 5 gems each (20 to 0) and give 2 of prop "0"
            // among their rewards.
            foreach (int d in new[] { 2, 3, 4, 5 }) Host.Click("Day" + d + "/Buqian");
            Assert.Equal(0, GoldInfo.GetGem());
            Assert.Equal(prop0 + 2, PropInfo.GetPropNum("0"));
            Host.Click("Day7/Qiandao");
            // The sum of the gold rewards from the sign-ins so far.
            Assert.Equal(500 + 2000 + 3000 + 4000, GoldInfo.GetGold());
            // With no gems left, a make-up opens the gold mall and day 6 stays open for a make-up.
            Host.Click("Day6/Buqian");
            Assert.True(Play.Shown("m_UIGoldMall"));
            Assert.True(Play.Shown("Day6/Buqian"));
            Host.Click("m_Day5/Qiandao");
            // The mall signs in day 5 for 10 gems, and day 7 is then no longer shown for signing.
            Assert.Equal(10, GoldInfo.GetGem());
            Assert.True(Play.Shown("m_Day5/Yes"));
            Assert.False(Play.Shown("m_Day7/Qiandao"));
            Host.Click("Day6/Buqian");
            Host.Click("m_Day7/Qiandao");
            // day 6's VIP make-up reward is 10 diamonds
            Assert.Equal(10 - 5 + 10 + 20, GoldInfo.GetGem());
            Assert.True(Play.Shown("m_Day7/Yes"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void RankingShowsTwentyRowsTheOwnRankTheRewardsAndPaysLastWeeksRewardOnce()
        {
            string save = Menu(Monday);
            // 24 other players score 1000 to 24000; the own 15500 is below the nine scores from
            // 16000 to 24000, so it ranks 10th.
            for (int k = 1; k <= 24; k++)
            {
                Other("cmd=create_nick&device=other" + k + "&nickname=" + WWW.EscapeURL("车手" + k));
                Other("cmd=upload_score&device=other" + k + "&score=" + k * 1000);
            }
            HttpManager http = HttpManager.GetInstance();
            // Uploads the own score directly, without racing.
            http.StartCoroutine(http.Upload_score("15500"));
            Host.Click("RankingBtn");
            Assert.True(Play.Shown("Scroll View/Grid/RankView20"));
            Assert.Equal("车手24", Play.Text("RankView1/Name"));
            Assert.Equal("24000", Play.Text("RankView1/Fraction"));
            Assert.Equal("1st", Play.Sprite("RankView1/RankNumber_sp"));
            Assert.Equal("20", Play.Text("RankView20/RankNumber"));
            // The list holds 20 rows while the own row shows rank 10 and its score; no reward can
            // be collected in the first week.
            Assert.Equal("10", Play.Text("MyRankView/RankNumber"));
            Assert.Equal("15500", Play.Text("MyRankView/Fraction"));
            Assert.Equal(UIManager.m_Instance.PlayName, Play.Text("MyRankView/Name"));
            Assert.Equal("排行榜重置时间7天", Play.Text("SurplusDay"));
            Assert.False(Play.Shown("ReceiveBtn"));

            Host.Click("RewardExplainBtn");
            Assert.False(Play.Shown("m_UIRanking"));
            Assert.Equal("第1名奖励:", Play.Text("UIRewardExplain0/MC_lb"));
            // Rank 10 falls in the 4-10 band, whose reward is 1000 gold and diamonds, matching the
            // amounts paid next week.
            Assert.Equal("第4-10名奖励:", Play.Text("UIRewardExplain3/MC_lb"));
            Assert.Equal("gold", Play.Sprite("UIRewardExplain3/Icon0"));
            Assert.Equal("+1000", Play.Text("UIRewardExplain3/Icon0/num"));
            Assert.Equal("Diamonds", Play.Sprite("UIRewardExplain3/Icon1"));

            // next week: the reward of last week's 10th place, once
            Menu(Day(7), save);
            int gold = GoldInfo.GetGold(), gems = GoldInfo.GetGem();
            Host.Click("RankingBtn");
            // A week later the new ranking shows "wushuju" and last week's 10th place pays 1000
            // gold and 10 gems.
            Assert.True(Play.Shown("wushuju"));
            Host.Click("ReceiveBtn");
            Assert.Equal(gold + 1000, GoldInfo.GetGold());
            Assert.Equal(gems + 10, GoldInfo.GetGem());
            Assert.False(Play.Shown("ReceiveBtn"));
            // A day after that, the button is gone: the reward is paid only once.
            Menu(Day(8), save);
            Host.Click("RankingBtn");
            Assert.False(Play.Shown("ReceiveBtn"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheTutorialRegistersTheNameAndSetupChangesIt()
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_DATE", Monday);
            // Play.ToMenu without Menu leaves the tutorial undone, so its naming step comes up.
            string save = Play.ToMenu();
            Host.Click("Btn1");
            Host.Type("Step1/Name", "阿飞");
            Host.Click("Btn2");
            Assert.Equal("阿飞", UIManager.m_Instance.PlayName);

            Menu(Monday, save);
            Host.Click("SetupBtn");
            Host.Click("XiugaiNameBtn");
            Host.Type("m_UIModifyName/Name", "");
            // An empty name is refused: the dialog stays open and the saved name is unchanged.
            Host.Click("m_UIModifyName/OkBtn");
            Assert.True(Play.Shown("m_UIModifyName"));
            Assert.Equal("阿飞", UserNameInfo.GetName());
            Host.Type("m_UIModifyName/Name", "闪电");
            Host.Click("m_UIModifyName/OkBtn");
            // After a valid name the dialog closes within 1.2 seconds; the new name is saved and
            // shown in the profile.
            Host.Wait(1.2f);
            Assert.False(Play.Shown("m_UIModifyName"));
            Assert.Equal("闪电", UserNameInfo.GetName());
            Host.Click("m_UISetup/BackBtn");
            Host.Click("LVbtn");
            Assert.Equal("闪电", Play.Text("m_UITitle/Name"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ProfileShowsNameLevelBestScoreAndTitles()
        {
            // Level 30 and a best score of 12345 are set before the start; the name still starts
            // with its default prefix.
            Menu(Monday, null, () => { LVInfo.SetPlayerLv(30); PlayerPrefs.SetInt("MaxScore", 12345); });
            Host.Click("LVbtn");
            Assert.StartsWith("玩家", Play.Text("m_UITitle/Name"));
            Assert.Equal("30", Play.Text("m_UITitle/LV"));
            Assert.Equal("12345", Play.Text("m_UITitle/MaxFS"));
            // At level 30 title 4 is earned and title 5 is not.
            Assert.True(Play.Shown("TitleName4/Yes"));
            Assert.False(Play.Shown("TitleName5/Yes"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void OfflineSignInRankingAndRenameOpenTheNoNetworkScreen()
        {
            // Reset by Dispose, so only this test runs offline.
            Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
            Menu(Monday);
            // Sign-in and the ranking each open m_NONetwork instead of their panel, and its back
            // button closes it.
            foreach (string button in new[] { "DailySigninBtn", "RankingBtn" })
            {
                Host.Click(button);
                Assert.True(Play.Shown("m_NONetwork"));
                Host.Click("m_NONetwork/BackBtn");
                Assert.False(Play.Shown("m_NONetwork"));
            }
            Assert.False(Play.Shown("m_UIDailySignin"));
            Assert.False(Play.Shown("m_UIRanking"));
            Host.Click("SetupBtn");
            Host.Click("XiugaiNameBtn");
            // Renaming is refused offline as well, and the profile shows its offline text in place
            // of the name.
            Assert.True(Play.Shown("m_NONetwork"));
            Assert.False(Play.Shown("m_UIModifyName"));
            Host.Click("m_NONetwork/BackBtn");
            Host.Click("LVbtn");
            Assert.Equal("请连网重试....", Play.Text("m_UITitle/Name"));
            Assert.Empty(Engine.Errors);
        }
    }
}
