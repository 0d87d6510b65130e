// Issue: the story mode — chapters, the 50 levels, the level race "TUITU" and its result, and the
// level tools that write a level's files. The story is entered by the mode screen's story button.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StoryTests
    {
        /// The menu with the tutorial done; the chapter's levels unlocked up to `reached`.
        static string Menu(int chapter = 1, int reached = 1, string save = null)
        {
            // Play.ToMenu starts a new save when save is null, and the save it returns can be
            // reused.
            save = Play.ToMenu(save);
            // Setting the tutorial flag to -1 keeps the menu's first-run overlay from showing.
            NewProcessInfo.SetNewProcess1(-1);
            GuanKaInfo.SetGuankaMaxSchedule(chapter);
            // The second argument is the highest unlocked level in the chapter, so Menu(1, 3)
            // opens 1-1 to 1-3.
            GuanKaInfo.SetGuankaMinSchedule(chapter, reached);
            return save;
        }

        /// Story button → level button → start → the level race, before its countdown.
        static void Race(int level)
        {
            Host.Click("StoryModel");
            Host.Click("LevelBtn" + level);
            Host.Click("StartBtn");
            Loaded("TUITU");
        }

        /// Runs frames until the scene is loaded and started; its random draws then repeat.
        static void Loaded(string scene)
        {
            Play.WaitForScene(scene);
            // The seed is set only after the scene has loaded, so each race's random draws repeat
            // no matter how many frames loading took.
            UnityEngine.Random.seed = 7;
            Engine.Step();
        }

        /// Runs frames until the race scene is loaded again.
        static void Reloaded()
        {
            // CarPlayer.InitCarPlayer returns the current player car; the wait ends when a
            // different instance appears, which means the scene was built again.
            CarPlayer old = CarPlayer.InitCarPlayer();
            Play.WaitFor(() => CarPlayer.InitCarPlayer() != old, 10);
            // The seed is reset for the new race, as Loaded does.
            UnityEngine.Random.seed = 7;
        }


        /// <summary>
        /// A GameOver value of 2 marks a finished race; the wait is limited to 120.
        /// </summary>
        static void Finished() { Play.WaitFor(() => CarPlayer.GameOver == 2, 120); }

        /// Drives to the finish as a player: swipes into the lane of the next coins ahead.
        static void CollectCoins()
        {
            // The loop runs at most 120 * 30 = 3600 times and ends as soon as the race is over.
            for (int i = 0; i < 120 * 30 && CarPlayer.GameOver != 2; i++)
            {
                Vector3 car = CarPlayer.MyPlayerObj.position;
                // The target is the nearest coin more than 5 units ahead of the car, so coins
                // beside or just behind it are ignored.
                GameObject next = GameObject.FindGameObjectsWithTag("jinbi").Where(g => g.transform.position.z > car.z + 5)
                    .OrderBy(g => g.transform.position.z).FirstOrDefault();
                // When no coin is in sight, or the next one is more than 150 ahead, dx is 0 and
                // the car stays in its lane.
                float dx = next == null || next.transform.position.z > car.z + 150 ? 0 : next.transform.position.x - car.x;
                // A swipe is made only when the coin is more than 1.6 to one side and GameState is
                // 1; otherwise a frame runs. For example, a coin at x = 3.2 with the car at x = 0
                // gives dx = 3.2 and a swipe right.
                if (dx > 1.6f && CarPlayer.GameState == 1) Host.Swipe("right");
                else if (dx < -1.6f && CarPlayer.GameState == 1) Host.Swipe("left");
                else Engine.Step();
            }
        }


        [Fact]
        public void LevelScreenShowsLocksStarsGoalRewardsAndTheLastLevel()
        {
            // The stars and the last played level are written and saved before Menu loads the same
            // save.
            string save = Play.ToMenu();
            GuanKaInfo.SetStarsNumber("1_1", 3);
            GuanKaInfo.SetStarsNumber("1_2", 1);
            GuanKaInfo.SetGuankaNum(2);
            PlayerPrefs.Save();
            Menu(1, 3, save);
            Host.Click("StoryModel");

            // Three stars on 1-1 and one on 1-2 make 4, shown out of 30 for chapter 1 and out of
            // 150 for all chapters.
            Assert.Equal("4/30", Play.Text("StoryButton1/StarsObj/StarsNumberLB"));
            Assert.False(Play.Shown("StoryButton1/NOButton"));
            // Chapter 2 is locked, since Menu(1, 3) opens only chapter 1.
            Assert.True(Play.Shown("StoryButton2/NOButton"));
            Assert.Equal("4/150", Play.Text("m_UILeveView/StarsNumber"));
            Assert.True(Play.Shown("LevelBtn1/Stars3"));
            Assert.True(Play.Shown("LevelBtn2/Stars1"));
            Assert.False(Play.Shown("LevelBtn2/Stars2"));
            // With levels unlocked up to 3, level 3 has no lock, while levels 4 and 11 do.
            Assert.False(Play.Shown("LevelBtn3/NO"));
            Assert.True(Play.Shown("LevelBtn4/NO"));
            Assert.True(Play.Shown("LevelBtn11/NO"));
            // The last played level (1-2) is selected again; its first-clear rewards are taken.
            Assert.True(Play.Shown("LevelBtn2/xuanzhongtai"));
            Assert.Equal("至少完成3次超车    COMBO", Play.Text("TargetExplain"));
            Assert.True(Play.Shown("RewardIocn0/yilingqu"));
            Assert.Equal("100", Play.Text("RepeatReward/RewardExplain"));

            // Level 3 has no clear yet, so it shows its first-clear rewards (5 diamonds and 500)
            // and no repeat reward.
            Host.Click("LevelBtn3");
            Assert.Equal("至少获得40个金币", Play.Text("TargetExplain"));
            Assert.Equal("Diamonds", Play.Find("RewardIocn0").GetComponent<UISprite>().spriteName);
            Assert.Equal("5", Play.Text("RewardIocn0/RewardExplain"));
            Assert.Equal("500", Play.Text("RewardIocn1/RewardExplain"));
            Assert.False(Play.Shown("RewardIocn0/yilingqu"));
            Assert.False(Play.Shown("RepeatReward"));
            Assert.Equal("5", Play.Text("RewardStar3/RewardExplain"));

            // A locked level is not selected, and the start runs the selected one.
            Host.Click("LevelBtn4");
            Assert.Equal("至少获得40个金币", Play.Text("TargetExplain"));
            Host.Click("StartBtn");
            // Starting saves the selected level, 3, as the last played one.
            Assert.Equal(3, GuanKaInfo.GetGuankaNum());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StartSpendsStaminaAndRacesTheLayoutWithGoalAndProps()
        {
            Menu();
            // Prop 1 has one use and prop 2 none, so the first add-speed click has to buy.
            PropInfo.SetPropNum("1", 1);
            PropInfo.SetPropNum("2", 0);
            GoldInfo.SetGem(25);
            Race(1);
            Assert.Equal(4, Physicals.GetPhysicalNumber());
            // Layout entries starting with "0," are coins, so their count in GuanKa1_1 must equal
            // the number of spawned coins.
            int coins = Resources.Load<TextAsset>("GuanKa1_1").text.Split('|').Count(p => p.StartsWith("0,"));
            Assert.Equal(coins, GameObject.FindGameObjectsWithTag("jinbi").Length);
            // After 3.2 s the countdown is over and the goal labels have been filled in.
            Host.Wait(3.2f);
            Assert.Equal("至少获得35个金币", Play.Text("TaskUI_lb"));
            Assert.Equal("3星:49", Play.Text("Star3"));
            Host.Wait(10);
            Assert.True(CarPlayer.GoldNumber > 0);
            // The goal label shows the collected gold over the 3-star target of 49.
            Assert.Equal(CarPlayer.GoldNumber + "/49", Play.Text("TaskUI_lb1"));

            Host.Click("ProtectBtn");
            Assert.True(CarPlayer.IsInvincible1);
            // Using the last protect prop sets its count to 0 and shows its buy overlay.
            Assert.Equal("0", Play.Text("ProtectNum"));
            Assert.True(Play.Shown("ProtectBtn/Buy"));
            Host.Click("AddSpeedBtn");
            // The add-speed click with no props buys them: 25 - 20 = 5 gems are left, and the
            // count becomes 5.
            Assert.Equal(5, GoldInfo.GetGem());
            Assert.Equal("5", Play.Text("AddSpeedNum"));
            Host.Click("AddSpeedBtn");
            Assert.True(CarPlayer.IsAddSpeed);
            // The second click uses one of the bought props, leaving 4.
            Assert.Equal(4, PropInfo.GetPropNum("2"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TheRivalRacesItsSettingsAndPassingItWinsTheChapter()
        {
            // Levels up to 1-10 are unlocked, and 1-1 to 1-9 have full stars.
            Menu(1, 10);
            for (int i = 1; i <= 9; i++) GuanKaInfo.SetStarsNumber("1_" + i, 3);
            PropInfo.SetPropNum("2", 5);
            int gold = GoldInfo.GetGold();
            Race(10);
            GameObject rival = GameObject.Find("NPCAI");
            // The rival starts ahead of the player's car.
            Assert.True(rival.transform.position.z > CarPlayer.MyPlayerObj.position.z);
            Host.Wait(11);
            // "NPCAI1_10": linear speed 72, plus -5..5.
            Assert.InRange(NPCAI.RandomMoveSpeed, 67f, 77f);
            // Five add-speed props, one used every 12 s, give the player enough speed to pass the
            // rival.
            for (int i = 0; i < 5; i++)
            {
                Host.Click("AddSpeedBtn");
                Host.Wait(12);
            }
            Finished();
            // Ranking 0 means the player finished first.
            Assert.Equal(0, CarPlayer.CarRanking);
            Assert.True(Play.Shown("VictoryUI"));
            Assert.StartsWith("第一名", Play.Text("Results"));
            Assert.True(GuanKaInfo.GetStarsNumber("1_10") > 0);
            // The first clear pays 1-10's first-clear gold, though its stars open chapter 2.
            Assert.Equal(gold + 1000 + CarPlayer.GoldNumber, GoldInfo.GetGold());
            // Clearing 1-10 raises the open chapter from 1 to 2.
            Assert.Equal(2, GuanKaInfo.GetGuankaMaxSchedule());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void FinishGradesPaysAndUnlocksTheNextLevel()
        {
            Menu();
            int gold = GoldInfo.GetGold(), gems = GoldInfo.GetGem();
            string chapter1 = GuanKaInfo.GuanKaDescription[0];
            // 1-1 with a single first-clear reward: 500 gold.
            GuanKaInfo.GuanKaDescription[0] = "至少获得35个金币,1:500" + chapter1.Substring(chapter1.IndexOf(",4000"));
            Race(1);
            CollectCoins();
            Assert.True(Play.Shown("VictoryUI"));
            Assert.False(Play.Shown("FailureUI"));
            int stars = CarPlayer.Stars_Number;
            Assert.Equal(stars, GuanKaInfo.GetStarsNumber("1_1"));
            // At the finish, Results shows the collected gold over the 49 target.
            Assert.Equal(CarPlayer.GoldNumber + "/49", Play.Text("Results"));
            // The 1.5 s wait lets the star animation show the earned stars.
            Host.Wait(1.5f);
            Assert.Equal(stars, Enumerable.Range(0, 3).Count(i => Play.Shown("VictoryUI/Star" + i)));
            // Clearing 1-1 unlocks 1-2.
            Assert.Equal(2, GuanKaInfo.GetGuankaMinSchedule(1));
            Assert.Equal(gold + 500 + CarPlayer.GoldNumber, GoldInfo.GetGold());
            // Gems are paid only for a 3-star finish, 5 of them.
            Assert.Equal(gems + (stars == 3 ? 5 : 0), GoldInfo.GetGem());
            // The bar fills once for each 500 points passed, and then to the remainder.
            Assert.Equal(LVInfo.GetExperience() / 500 + 1, UnityEngine.Object.FindObjectOfType<TUITU_UIManager>().m_TweenProgressSprite.nums);
            Assert.False(Play.Shown("VictoryUI/RepeatReward"));

            // Again: the repeat reward instead of the first-clear rewards.
            gold = GoldInfo.GetGold();
            Host.Click("VictoryRestartBtn");
            Reloaded();
            CollectCoins();
            Assert.True(Play.Shown("VictoryUI"));
            // A second clear pays the 100 repeat reward instead of the 500 first-clear gold.
            Assert.Equal(gold + 100 + CarPlayer.GoldNumber, GoldInfo.GetGold());
            Assert.Equal("100", Play.Text("VictoryUI/RepeatReward/RewardExplain"));
            Assert.True(Play.Shown("Reward1/yilingqu"));
            // A repeat clear unlocks nothing more.
            Assert.Equal(2, GuanKaInfo.GetGuankaMinSchedule(1));

            // A better grade in chapter 1, played once chapter 3 is open, leaves chapter 3 open.
            GuanKaInfo.SetGuankaMaxSchedule(3);
            GuanKaInfo.SetGuankaMinSchedule(1, 10);
            // Only 1-1 has no stars, so clearing it again is a better grade in a chapter that is
            // already complete.
            for (int i = 1; i <= 10; i++) GuanKaInfo.SetStarsNumber("1_" + i, i == 1 ? 0 : 3);
            Host.Click("VictoryRestartBtn");
            Reloaded();
            CollectCoins();
            Assert.True(GuanKaInfo.GetStarsNumber("1_1") > 0);
            // The open chapter stays at 3 and is not lowered to match chapter 1.
            Assert.Equal(3, GuanKaInfo.GetGuankaMaxSchedule());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ResultButtonsRetryOrReturnToTheMatchingMenuScreen()
        {
            // Level 1-9 ("no crash") fails at the first crash.
            Menu(1, 9);
            Race(9);
            Finished();
            Assert.True(Play.Shown("FailureUI"));
            Assert.False(Play.Shown("VictoryUI"));
            Host.Click("FailureRestartBtn");
            // The race start and the restart each take one stamina, leaving 3.
            Assert.Equal(3, Physicals.GetPhysicalNumber());
            Reloaded();

            // Each button is paired with the menu screen it should open; FailureBackBtn maps to
            // null, so for it only the return to the UI scene is checked.
            string[] buttons = { "FailureBackBtn", "GZBtn", "BuyCarBtn", "BuyPropGZBtn", "ZBGZBtn" };
            Func<UIManager, GameObject>[] screens = { m => null, m => m.m_UICarAttUpdate.gameObject,
                m => m.m_UICarService.gameObject, m => m.m_UIProp.gameObject, m => m.m_UICarSkillInfo.gameObject };
            for (int b = 0; b < buttons.Length; b++)
            {
                if (b > 0)
                {
                    // Each earlier result button has gone back to the menu, so all five stamina
                    // slots are refilled before 1-9 is raced again.
                    for (int i = 0; i < 5; i++) Physicals.SetPhysicals(i, "YES");
                    Race(9);
                }
                Finished();
                Host.Click(buttons[b]);
                Loaded("UI");
                Host.Wait(0.5f);
                GameObject screen = screens[b](UIManager.m_Instance);
                // The button's name is the assertion message, so a failure names the button that
                // opened the wrong screen.
                Assert.True(screen == null || screen.activeSelf, buttons[b]);
            }
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LevelToolsWriteTheFilesThatTheRaceReads()
        {
            // Play.NewSave gives a fresh folder, which is used here as the assets folder the level
            // tools write into.
            string assets = Play.NewSave();
            Environment.SetEnvironmentVariable("GAME_ASSETS_DIR", assets);
            // The designer's and the player's machines write 3,2 for 3.2 (the start has the invariant culture).
            CultureInfo comma = new CultureInfo("de-DE");
            try
            {
                // The tool writes its level file into Resources under that folder, so the folder
                // must exist first.
                Directory.CreateDirectory(Path.Combine(assets, "Resources"));
                string save = Play.Start();
                // The culture is set after the start, since the start sets the invariant culture.
                CultureInfo.CurrentCulture = comma;
                // The level designer's scene for level 1-10: two coins and a gun pickup tagged
                // "guanka", the task (pass the rival), and a fast rival.
                Engine.RegisterScene("LevelTool", () =>
                {
                    // Each row holds type, x and z, so the scene has two type-0 pickups at z 300
                    // and 400 and a type-2 one at z 500; y is always 0.2.
                    float[][] props = { new[] { 0f, 0f, 300f }, new[] { 0f, 3.2f, 400f }, new[] { 2f, -3.2f, 500f } };
                    foreach (float[] p in props)
                    {
                        GameObject go = Scenes.Obj("Prop");
                        go.tag = "guanka";
                        go.AddComponent<PorpType>().Types = (int)p[0];
                        go.transform.position = new Vector3(p[1], 0.2f, p[2]);
                    }
                    Checkpoint c = Scenes.Obj<Checkpoint>("Checkpoint");
                    c.Big_Checkpoint_ID = 1;
                    c.Small_Checkpoint_ID = 10;
                    c.TaskType = "ExceedAI";
                    // The three grade targets are 90, 80 and 70; the 3-star label later shows 70.
                    c.Grade_Target = new[] { 90, 80, 70 };
                    CarAI_Input ai = Scenes.Obj<CarAI_Input>("CarAI_Input");
                    ai.AIType = 2;
                    ai.GOTime = 2.5f;
                    // BigSpeed 1 and SmallSpeed -1 give a random speed from 149 to 151 around the
                    // base speed of 150.
                    ai.BigSpeed = 1;
                    ai.SmallSpeed = -1;
                    ai.CarAISpeed = 150;
                    ai.GoSpeed = 160;
                });
                Engine.LoadScene("LevelTool");
                Host.Wait(0.1f);
                // Although the culture writes a comma, the file uses a point, as in 3.2.
                Assert.Equal("0,0,300|0,3.2,400|2,-3.2,500", File.ReadAllText(Path.Combine(assets, "Resources", "GuanKa1_10.txt")).Trim());

                Menu(1, 10, save);
                // Menu goes through a new start, which resets the culture, so the comma culture is
                // set again before the race reads the file.
                CultureInfo.CurrentCulture = comma;
                Race(10);
                // Only the two type-0 entries become coins; the type-2 pickup at z 500 is not
                // tagged jinbi.
                Assert.Equal(new[] { 300f, 400f }, GameObject.FindGameObjectsWithTag("jinbi").Select(g => g.transform.position.z).OrderBy(z => z));
                Assert.Equal(new[] { 0f, 3.2f }, GameObject.FindGameObjectsWithTag("jinbi").OrderBy(g => g.transform.position.z).Select(g => g.transform.position.x));
                Assert.Equal("ExceedAI", TuiTuOver.TaskType);
                Assert.Equal("3星:70 S", Play.Text("Star3"));
                // Type 2 (random speed) rivals take their base speed from the file too.
                Assert.Equal(150f, NPCAI.MoveSpeed);
                // The range 149 to 151 is the base speed 150 plus or minus 1.
                Assert.InRange(NPCAI.RandomMoveSpeed, 149f, 151f);
                Assert.Equal(2.5f, GameObject.Find("NPCAI").GetComponent<NPCAI>().GOTime);
                Assert.Equal(160f, GameObject.Find("NPCAI").GetComponent<NPCAI>().GoSpeed);
                // That rival reaches the finish first.
                Finished();
                // Ranking 1 means the player finished second, which counts as a failure.
                Assert.Equal(1, CarPlayer.CarRanking);
                Assert.True(Play.Shown("FailureUI"));
                Assert.Empty(Engine.Errors);
            }
            finally
            {
                // The culture and the assets folder are reset even when an assertion fails, so
                // other tests run with the usual settings.
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                Environment.SetEnvironmentVariable("GAME_ASSETS_DIR", null);
            }
        }
    }
}
