// Issue: the endless race "GAMEPLAYER", from the menu's start button to the result and back.
// The race is entered from the menu's endless model (after its first-race tips were seen).
// Lanes lie at x -3.2, 0, 3.2, 6.4; the car starts at x 0.
using System;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Drives the endless race end to end through the engine host. Each test enters a race from the
    /// menu, then steers with swipes and clicks, spawns cars and pickups relative to the player's
    /// car, and checks the car's position and speed, the HUD labels and the saved prefs. Go and
    /// Loaded prepare every race the same way: the random seed is fixed and recorded engine errors
    /// are cleared once the scene is up, so each final Assert.Empty(Engine.Errors) covers only the
    /// race itself. The tests share static game state (CarPlayer statics, PlayerPrefs), so they
    /// depend on the assembly-wide setting that turns off parallel test runs.
    /// </summary>
    public class RaceTests
    {
        /// <summary>
        /// Click returns whether it found the button, so a missing endless model fails here rather
        /// than later as a scene that never loads.
        /// </summary>
        static void StartEndless() { Assert.True(Host.Click("EndlessModel")); }

        /// Runs frames until the scene is loaded; the race's random draws then repeat.
        static void Loaded(string scene)
        {
            Play.WaitForScene(scene);
            // Seeding here, after the scene is up, makes the race's later random draws repeat from
            // run to run.
            UnityEngine.Random.seed = 7;
            // Drops anything logged by the menu or the loading, so only the race's own errors are
            // checked.
            Engine.Errors.Clear();
        }

        /// Menu → the endless model → loading → the race, past the countdown.
        static void Go(Action before = null)
        {
            Play.ToMenu();
            // Set before the endless model is clicked, so the click leads straight into the race,
            // as the header describes.
            NewProcessInfo.SetWJ_YX(1);
            // Runs in the menu, before the race loads, so the gems, props or daily task it sets
            // are in place when the race reads them.
            if (before != null) before();
            StartEndless();
            Loaded("GAMEPLAYER");
            // 3.2 seconds covers the countdown (3, 2, 1, GO, about one second each, as the start
            // test shows); after it, GameState 1 means the race is running.
            Host.Wait(3.2f);
            Assert.Equal(1, CarPlayer.GameState);
        }

        static Vector3 Car { get { return CarPlayer.MyPlayerObj.position; } }
        /// Places a car or a pickup ahead, as the race's managers do.
        static GameObject Spawn(GameObject prefab, float x, float ahead, float y = 0)
        {
            // z is measured from the car when Spawn is called, so ahead 30 puts the object 30
            // units in front of it; y 0 is road level, and pickups use 2.
            return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, Car.z + ahead), Quaternion.identity);
        }
        /// <summary>
        /// FindGameObjectsWithTag returns only active objects, so this lists the traffic that is
        /// currently on the road.
        /// </summary>
        static GameObject[] Traffic() { return GameObject.FindGameObjectsWithTag("MonsterCar"); }

        [Fact]
        public void StartSpendsStaminaLoadsAndCountsDown()
        {
            string save = Play.ToMenu();
            NewProcessInfo.SetWJ_YX(1);
            // With every stamina slot "NO" and the off-heart time set to now, the player has no
            // stamina for the next start.
            for (int i = 0; i < 5; i++) Physicals.SetPhysicals(i, "NO");
            Physicals.SetOffHeartTime(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // Written to disk because the next ToMenu starts the game again on the same save
            // folder and reads the prefs from there.
            PlayerPrefs.Save();
            Play.ToMenu(save);
            StartEndless();
            // Without stamina the click opens the buy-stamina panel, and a second later the scene
            // is still the menu.
            Assert.True(UIManager.m_Instance.m_UIBuyTiLi.gameObject.activeSelf);
            Host.Wait(1);
            Assert.Equal("UI", Engine.loadedLevelName);

            // With all five slots refilled, starting the race spends one, leaving 4.
            for (int i = 0; i < 5; i++) Physicals.SetPhysicals(i, "YES");
            Assert.False(Play.Shown("UIManager/m_UILoading"));
            StartEndless();
            Assert.Equal(4, Physicals.GetPhysicalNumber());
            Host.Wait(1);
            Assert.StartsWith("Loading...", UIManager.m_Instance.m_UILoading.Loading.text);
            Loaded("GAMEPLAYER");
            Host.Wait(0.5f);
            // The countdown objects follow one another a second apart: each is found only until
            // the next one replaces it.
            Assert.NotNull(Play.Find("321go_3"));
            Host.Wait(1);
            Assert.NotNull(Play.Find("321go_2"));
            Assert.Null(Play.Find("321go_3"));
            Host.Wait(1);
            Assert.NotNull(Play.Find("321go_1"));
            Host.Wait(1);
            Assert.NotNull(Play.Find("321go_GO"));
            Assert.Equal(1, CarPlayer.GameState);
            // One second after GO the car must have covered more than 50 units, so the race really
            // drives.
            float z = Car.z;
            Host.Wait(1);
            Assert.Null(Play.Find("321go_GO"));
            Assert.True(Car.z > z + 50);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SpeedRisesToTopAndScoreAndTimeFollow()
        {
            Go();
            CarPlayer cp = CarPlayer.InitCarPlayer();
            // The label shows truncated km/h: for example, with MaxCarSpeed[1] at 27 it is
            // (int)(40 * 3.6) = 144, giving "144KM/H".
            string top = (int)((13 + cp.MaxCarSpeed[1]) * 3.6f) + "KM/H";
            float left = CarPlayer.SurplusMoveMapTime, fill = Play.Find("CarMoveTimeUI").GetComponent<UISprite>().fillAmount;
            int score = int.Parse(Play.Text("MyScoreUI"));
            Host.Wait(1);
            // Time left falls one unit per second of game time; precision 1 compares both values
            // rounded to one decimal place.
            Assert.Equal(left - 1, CarPlayer.SurplusMoveMapTime, 1);
            Assert.True(Play.Find("CarMoveTimeUI").GetComponent<UISprite>().fillAmount < fill);
            bool atTop = false;
            // 80 samples 0.1 s apart cover 8 seconds; atTop is or-ed, so reaching top speed once
            // is enough even if the speed changes afterwards.
            for (int i = 0; i < 80; i++)
            {
                Host.Wait(0.1f);
                atTop |= Play.Text("SpeedNumberUI") == top;
            }
            Assert.True(atTop);
            Assert.True(int.Parse(Play.Text("MyScoreUI")) > score + 400);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SwipesChangeLaneAndJump()
        {
            Go();
            // From x 0: right to 3.2, right to 6.4, right again stays at 6.4 (the last lane), then
            // left to 3.2, 0 and -3.2, and a last left stays at -3.2.
            float[] lanes = { 3.2f, 6.4f, 6.4f, 3.2f, 0f, -3.2f, -3.2f };
            string[] swipes = { "right", "right", "right", "left", "left", "left", "left" };
            for (int i = 0; i < swipes.Length; i++)
            {
                // Waits for rotation type 3 before each swipe, so every swipe starts from a car
                // that has finished its previous lane change.
                Play.WaitFor(() => CarPlayer.InitCarPlayer().CarRotationType == 3, 2);
                Host.Swipe(swipes[i]);
                Host.Wait(0.3f);
                Assert.Equal(lanes[i], Car.x, 2);
            }
            // Swiping up lifts the car above 0.5 at once, and within 1.5 seconds it is back on the
            // road.
            Host.Swipe("up");
            Assert.True(Car.y > 0.5f);
            Host.Wait(1.5f);
            Assert.Equal(0f, Car.y, 2);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TrafficComesAndGoesNearMissesScoreAndCrashesSlow()
        {
            Go();
            GameObject[] first = Traffic();
            // At the start some traffic already stands more than 50 units ahead of the car.
            Assert.Contains(first, c => c.transform.position.z > Car.z + 50);
            // Unity's == null is true for destroyed objects, so this waits until one of the first
            // cars has been removed; after that no traffic may lie more than 110 units behind.
            Play.WaitFor(() => first.Any(c => c == null), 15);
            Assert.DoesNotContain(Traffic(), c => c.transform.position.z < Car.z - 110);

            CarPlayer cp = CarPlayer.InitCarPlayer();
            GameObject model = cp.MyCreateNPCManager.CarModel[0];
            // Waits for speed level 1 and a finished lane change, so the swipe below is taken.
            Play.WaitFor(() => CarPlayer.CarSpeedID == 1 && cp.CarRotationType == 3, 5);
            int combos = CarPlayer.AllComboNumber;
            // The car is still in the middle lane at x 0, so a car 8 ahead in lane -3.2 is passed
            // close by while the swipe moves away to 3.2; this must count as a near miss.
            Spawn(model, -3.2f, 8);
            Host.Swipe("right");
            Host.Wait(0.5f);
            Assert.True(CarPlayer.AllComboNumber > combos);
            // The combo label shows the current ComboNumber, and the near miss puts something in
            // the anger bar.
            Assert.Equal("" + CarPlayer.ComboNumber, Play.Text("Combo_lb"));
            Assert.True(Play.Find("AngerValueUI").GetComponent<UISprite>().fillAmount > 0);

            Play.WaitFor(() => CarPlayer.CarSpeedID == 1 && cp.CarRotationType == 3, 5);
            int crashes = CarPlayer.CarCrashNumber;
            float speed = CarPlayer.CarMovespeed;
            // A car 30 ahead in the car's own lane: 30 frames, one second at the 30 frames a
            // second that WaitFor assumes, bring the crash.
            Spawn(model, Car.x, 30);
            float slowest = speed;
            for (int i = 0; i < 30; i++) { Engine.Step(); slowest = Mathf.Min(slowest, CarPlayer.CarMovespeed); }
            Assert.True(CarPlayer.CarCrashNumber > crashes);
            // The crash adds to the crash count, drops the speed below three quarters of its value
            // before the crash, and resets the combo to 0.
            Assert.True(slowest < speed * 0.75f);
            Assert.Equal(0, CarPlayer.ComboNumber);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PickupsGasStationSpeedPadAndPropBox()
        {
            Go();
            CreatePropManager props = CreatePropManager.GetInstance();
            int gold = CarPlayer.GoldNumber, boxes = AchievementInfo.GetAchievement("leijisuijidaoju");
            // Gold, a gold bullion, a medal and figure 3 are lined up in the car's lane at 40, 80,
            // 120 and 160 ahead; two seconds of driving takes them all.
            Spawn(props.PropGold[0], Car.x, 40);
            Spawn(props.GoldBullionObj, Car.x, 80, 2);
            CollectionManager figs = UnityEngine.Object.FindObjectOfType<CollectionManager>();
            Spawn(figs.Medal, Car.x, 120, 2);
            Spawn(figs.FigObjs[3], Car.x, 160, 2);
            Host.Wait(2);
            // Figure 3 is saved as "YES" and shown under FigRoot; gold rises by at least 55, the
            // gold and medal labels follow the counters, and the medal is saved.
            Assert.Equal("YES", CollectionInfo.GetFig(3));
            Assert.NotNull(Play.Find("FigRoot/Fig3"));
            Assert.True(CarPlayer.GoldNumber >= gold + 55);
            Assert.Equal("" + CarPlayer.GoldNumber, Play.Text("GoldNumber_lb"));
            Assert.Equal("1", Play.Text("Medal_lb"));
            Assert.Equal(1, CollectionInfo.GetMedal());

            // The random prop box at z 300 (lane 1).
            Play.WaitFor(() => Car.z > 310, 5);
            // The prop box counter goes up by exactly one.
            Assert.Equal(boxes + 1, AchievementInfo.GetAchievement("leijisuijidaoju"));
            // The box's effect is drawn at random, so any of its outcomes passes: gold attraction,
            // invincibility, at least 105 gold in all, or the prop panel shown.
            Assert.True(CarPlayer.IsEatGold || CarPlayer.IsInvincible || CarPlayer.GoldNumber >= gold + 105 || Play.Find("propui") != null);

            // The speed pad at z 1300 (lane 1) boosts and adds time.
            Play.WaitFor(() => Car.z > 1280, 30);
            // Captured just before the pad: crossing it sets speed level 2 and adds 5 seconds,
            // capped at MaxMoveMapTime. For example, 20 left and a cap of 60 must give 24.5 to 60,
            // the 0.5 allowing for time spent between the two readings.
            float left = CarPlayer.SurplusMoveMapTime;
            Play.WaitFor(() => Car.z > 1310, 2);
            Assert.Equal(2, CarPlayer.CarSpeedID);
            Assert.InRange(CarPlayer.SurplusMoveMapTime, Mathf.Min(left + 5, CarPlayer.MaxMoveMapTime) - 0.5f, CarPlayer.MaxMoveMapTime);

            // The gas station that the zone at z 500 placed at 2000.
            Assert.Equal(2000f, GameObject.Find("GasStation(Clone)").transform.position.z);
            // The same check at the gas station: it adds 13 seconds, capped, sets GasStationTime
            // to 12, and Road1 has moved on to z 2000.
            Play.WaitFor(() => Car.z > 1985, 30);
            left = CarPlayer.SurplusMoveMapTime;
            Play.WaitFor(() => Car.z > 2010, 2);
            Assert.InRange(CarPlayer.SurplusMoveMapTime, Mathf.Min(left + 13, CarPlayer.MaxMoveMapTime) - 0.5f, CarPlayer.MaxMoveMapTime);
            Assert.Equal(12, CarPlayer.GasStationTime);
            Assert.Equal(2000f, GameObject.Find("Road1").transform.position.z);     // the road moved on
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void AtBoostSpeedEveryFigurePassedIsTaken()
        {
            // Five boosts at level 5 are given before the race, so AddSpeedBtn uses a boost
            // instead of buying one.
            Go(() => { PropInfo.SetPropNum("2", 5); PropInfo.SetPropLv(2, 5); });
            Play.WaitFor(() => CarPlayer.InitCarPlayer().IsGo && !CarPlayer.IsAddSpeed, 5);
            Host.Wait(1);
            Host.Click("AddSpeedBtn");
            // The boost must reach at least 120 within one second (30 frames), with the boost
            // effect shown on the car.
            Play.WaitFor(() => CarPlayer.CarMovespeed >= 120, 1);
            Assert.True(Play.Shown("PlayerCar/CarAddSpeedProp"));
            // Eight figures 1.5 deep, 12.5 apart: at 4.4 a frame, where each lies within a frame's move steps by 0.8.
            GameObject[] figs = UnityEngine.Object.FindObjectOfType<CollectionManager>().FigObjs;
            float at = Car.z;
            // Figures 0 to 3 twice, at 10, 22.5, 35 and so on up to 97.5 ahead of the start point.
            GameObject[] spawned = Enumerable.Range(0, 8).Select(i => Spawn(figs[i % 4], Car.x, 10 + i * 12.5f, 2)).ToArray();
            // Waits until the car is 5 units past the last figure: 10 + 87.5 + 5 = 102.5 beyond
            // the start point.
            Play.WaitFor(() => Car.z > at + 10 + 7 * 12.5f + 5, 2);
            Assert.All(spawned, fig => Assert.True(fig == null));     // each taken (and gone) as it was reached
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void BoostGunAngerAndPauseButtons()
        {
            // 25 gems and no boost or gun props, so both buttons must buy before they can be used.
            Go(() => { GoldInfo.SetGem(25); PropInfo.SetPropNum("2", 0); PropInfo.SetPropNum("0", 0); });
            Play.WaitFor(() => CarPlayer.InitCarPlayer().IsGo && !CarPlayer.IsAddSpeed, 5);
            Host.Wait(1);
            Host.Click("AddSpeedBtn");
            // With no boosts the first click buys a pack of five for 20 gems (25 to 5); the second
            // click uses one, leaving 4, and sets speed level 2.
            Assert.Equal(5, GoldInfo.GetGem());
            Assert.Equal("5", Play.Text("AddSpeedNum"));
            Host.Click("AddSpeedBtn");
            Assert.Equal("4", Play.Text("AddSpeedNum"));
            Assert.Equal(2, CarPlayer.CarSpeedID);

            // With 5 gems the gun cannot be bought, so the gem shop opens and the race pauses.
            Host.Click("GunBtn");
            Assert.NotNull(Play.Find("m_UIGold"));
            Assert.True(CarPlayer.GameStop);
            AndroidJavaObject.BillingAnswer = p => "1";
            // The billing answer "1" lets the purchase succeed (5 to 40 gems); finally puts back
            // "0" so later purchases fail again even if the click throws.
            try { Host.Click("GemType1"); }
            finally { AndroidJavaObject.BillingAnswer = p => "0"; }
            Assert.Equal(40, GoldInfo.GetGem());
            Host.Click("GemBackBtn");
            Assert.False(CarPlayer.GameStop);
            // Back in the race the gun now costs 10 gems (40 to 30); the next click fires one of
            // the five bought, leaving 4, and a car 60 ahead is hit.
            Host.Click("GunBtn");
            Assert.Equal(30, GoldInfo.GetGem());
            Host.Click("GunBtn");
            Assert.Equal("4", Play.Text("GunBtnNum"));
            int hits = CarPlayer.HitNumber;
            Spawn(CarPlayer.InitCarPlayer().MyCreateNPCManager.CarModel[0], Car.x, 60);
            Host.Wait(1);
            Assert.True(CarPlayer.HitNumber > hits);

            CarPlayer.AngerValue = 100;     // as twenty near misses fill the bar
            Host.Wait(0.2f);
            Spawn(CarPlayer.InitCarPlayer().MyCreateNPCManager.CarModel[0], 6.4f, 150);
            float left = CarPlayer.SurplusMoveMapTime;
            // A car is placed 150 ahead in lane 6.4 first, so the anger blast has something to
            // clear: no traffic within 300 of the car remains, anger is 0, about 3 seconds are
            // added (capped) and the anger gold appears.
            Host.Click("Anger_btn");
            Assert.DoesNotContain(Traffic(), c => Mathf.Abs(c.transform.position.z - Car.z) <= 300);
            Assert.Equal(0, CarPlayer.AngerValue);
            Assert.InRange(CarPlayer.SurplusMoveMapTime, Mathf.Min(left + 3, CarPlayer.MaxMoveMapTime) - 0.5f, CarPlayer.MaxMoveMapTime);
            Assert.NotNull(GameObject.Find("AngerValueGold(Clone)"));

            // Pause shows SotpBJ and the car does not move for a second; Continue hides it and the
            // car drives on.
            Host.Click("Sotp_btn");
            Assert.NotNull(Play.Find("SotpBJ"));
            float z = Car.z;
            Host.Wait(1);
            Assert.Equal(z, Car.z);
            Host.Click("Continue_btn");
            Assert.Null(Play.Find("SotpBJ"));
            Assert.True(Car.z > z);
            Assert.Empty(Engine.Errors);
        }

        /// Drives in lane 3 until the time runs out; offers the rebirths.
        static void TimeOut()
        {
            // Two right swipes take the car from x 0 to 6.4; up to 200 seconds of game time is
            // allowed for the time to run out.
            Host.Swipe("right");
            Host.Wait(0.3f);
            Host.Swipe("right");
            Play.WaitFor(() => Play.Find("RebirthUI") != null, 200);
        }

        [Fact]
        public void TimeOutRebirthThenResultIsShownAndSaved()
        {
            Go(() =>
            {
                GoldInfo.SetGold(300);
                GoldInfo.SetGem(0);
                PlayerPrefs.SetInt("DailyRandomTaskID", 5);     // 累计行驶, 单局分数, 单局Combo
                // Called after the pref is set, so the daily tasks are drawn from task set 5.
                DailyTasksInfo.GetRandomTaskID();
                DailyTasksInfo.SetIsDailyTask(2, 2);
            });
            TimeOut();
            // The first rebirth costs 300 gold, shown with the gold sprite; paying leaves 0 gold
            // and refills the time above 20.
            Assert.Equal("300", Play.Text("RebirthNum"));
            Assert.Equal("gold", Play.Find("RebirthIcon").GetComponent<UISprite>().spriteName);
            Host.Click("RebirthBtn");
            Assert.Null(Play.Find("RebirthUI"));
            Assert.Equal(0, GoldInfo.GetGold());
            Assert.True(CarPlayer.SurplusMoveMapTime > 20);

            Play.WaitFor(() => Play.Find("RebirthUI") != null, 200);
            // The second rebirth costs 10; with no gems the click opens the gem shop, and closing
            // both panels leads to the result with the car stopped.
            Assert.Equal("10", Play.Text("RebirthNum"));
            Host.Click("RebirthBtn");
            Assert.NotNull(Play.Find("m_UIGold"));
            Host.Click("GemBackBtn");
            Host.Click("RebirthCloseBtn");
            Play.WaitFor(() => Play.Find("GameOverUI") != null, 5);
            Assert.Equal(0f, CarPlayer.CarMovespeed, 0);

            GamePlayerUIManager gp = GamePlayerUIManager.GetInstance();
            int gold = CarPlayer.GoldNumber, score = CarPlayer.MyScore;
            Assert.Equal(3f, gp.GameScoreMultiple);
            // The total is the weighted sum times 10 times the multiple 3, plus RandomRW_Score.
            // For example, 20 gold, score 1000, 2 combos, best combo 3, ZFNumber 0: (200 + 1000 +
            // 12 + 0) * 30 = 36360, plus RandomRW_Score.
            int expected = (gold * 10 + score + CarPlayer.AllComboNumber * 2 * CarPlayer.MaxComboNumber + CarPlayer.ZFNumber * 60) * 10 * 3
                + CarPlayer.InitCarPlayer().RandomRW_Score;
            Assert.Equal(expected, GamePlayerUIManager.Maxscore);
            Assert.Equal("" + gold, Play.Text("GoldNumberUI"));
            Assert.Equal("" + score, Play.Text("ScoreUI"));
            Assert.Equal("" + CarPlayer.AllComboNumber, Play.Text("MaxComboUI"));
            Assert.Equal("" + expected, Play.Text("HistoryMaxScoreUI"));
            Host.Wait(2);
            // The total label counts up, so it is compared after two seconds.
            Assert.Equal("" + expected, Play.Text("GrossScoreUI"));

            // Gold was 0 after the first rebirth, so the saved gold equals what the race
            // collected.
            Assert.Equal(gold, GoldInfo.GetGold());
            Assert.Equal(expected, PlayerPrefs.GetInt("MaxScore"));
            // Experience is the score / 10 / 1.1, truncated: 1100 gives 100; the level is
            // experience / 500 + 1, so 100 is still level 1.
            Assert.Equal((int)(score / 10f / 1.1f), LVInfo.GetExperience());   // from level 1
            Assert.Equal(LVInfo.GetExperience() / 500 + 1, LVInfo.GetPlayerLv());
            Assert.Equal(score, AchievementInfo.GetAchievement("leijimishu"));
            Assert.Equal(score, DailyTasksInfo.GetDailyTaskProgress(0));
            Assert.Equal("0", GamePlayerUIManager.MaxScoreResult);
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void ARaceWithNoCrashCompletesTheNoCrashDailyTask()
        {
            // Task set 3 puts "NOPZ" as the third daily task, which this race should complete.
            Go(() => { PlayerPrefs.SetInt("DailyRandomTaskID", 3); DailyTasksInfo.GetRandomTaskID(); });
            Assert.Equal("NOPZ", DailyTasksInfo.TaskType[2]);
            // One second left ends the race before any traffic can be hit, so the crash count
            // stays 0 and task 2's status becomes 2.
            CarPlayer.SurplusMoveMapTime = 1;       // the time runs out before the first traffic
            Play.WaitFor(() => Play.Find("RebirthUI") != null, 5);
            Host.Click("RebirthCloseBtn");
            Play.WaitFor(() => Play.Find("GameOverUI") != null, 5);
            Assert.Equal(0, CarPlayer.CarCrashNumber);
            Assert.Equal(2, DailyTasksInfo.GetIsDailyTask(2));
        }

        [Fact]
        public void ResultRestartsOrGoesBackToTheMenu()
        {
            Go();
            TimeOut();
            Host.Click("RebirthCloseBtn");
            Play.WaitFor(() => Play.Find("GameOverUI") != null, 5);
            int stamina = Physicals.GetPhysicalNumber();
            GameObject hud = Play.Find("GamePlayerUI");
            // Restarting spends one stamina and shows the loading text inside the race HUD; a new
            // HUD object replaces the old one, and GameState is 0 during the new countdown.
            Host.Click("RestartBtn");
            Assert.StartsWith("Loading...", Play.Text("GamePlayerUI/m_UILoading/Loading"));
            Assert.Equal(stamina - 1, Physicals.GetPhysicalNumber());
            Play.WaitFor(() => Play.Find("GamePlayerUI") != hud, 10);
            Host.Wait(0.5f);
            Assert.NotNull(Play.Find("321go_3"));
            Assert.Equal(0, CarPlayer.GameState);

            // Waits out the countdown, then ends this race as well and goes back to the menu from
            // the result.
            Host.Wait(3);
            TimeOut();
            Host.Click("RebirthCloseBtn");
            Play.WaitFor(() => Play.Find("GameOverUI") != null, 5);
            Host.Click("StartGameBtn");
            // Loaded also seeds the random draws and clears the errors for the menu scene.
            Loaded("UI");
            Host.Wait(0.5f);
            // The menu's gold label shows the saved gold, which the two races raised above 0.
            Assert.Equal("" + GoldInfo.GetGold(), UIManager.m_Instance.m_UITop.m_LabelGold.text);
            Assert.True(GoldInfo.GetGold() > 0);
            Host.Click("RankingBtn");       // the uploaded score stands in the ranking
            Assert.Equal("" + PlayerPrefs.GetInt("MaxScore"), Play.Text("MyRankView/Fraction"));
        }
    }
}
