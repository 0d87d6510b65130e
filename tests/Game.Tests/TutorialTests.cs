// Issue 11: the tutorial — the menu's first-run steps (NewProcess) and the tutorial race "XINSHOU".
// The overlay's steps are "Step0".."Step17" (NewProcessObj), each holding the button that leaves it.
using System;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TutorialTests
    {
        /// The one step of the overlay that shows, or -1 when the overlay is hidden.
        static int Step()
        {
            for (int i = 0; i < 18; i++) if (Play.Find("NewProcess/Step" + i) != null) return i;
            return -1;
        }


        [Fact]
        public void MenuStepsNameRewardCarShopAndResume()
        {
            string save = Play.ToMenu();
            Assert.Equal(0, Step());
            Host.Click("Step0/Btn1");
            Assert.Equal(1, Step());
            Host.Click("Step1/Btn2");
            Assert.Equal(1, Step());
            Host.Type("Step1/Name", "阿飞");
            Host.Click("Step1/Btn2");
            Assert.Equal(2, Step());
            Assert.Equal("阿飞", UserNameInfo.GetName());
            string info = new WWW(Environment.GetEnvironmentVariable("GAME_SERVER_URL") + "cmd=get_userinfo&device="
                + SystemInfo.deviceUniqueIdentifier + "&sign=xxxx").text;
            Assert.Equal("阿飞", System.Text.Json.JsonDocument.Parse(info).RootElement.GetProperty("nickname").GetString());

            int gold = GoldInfo.GetGold(), gem = GoldInfo.GetGem();
            Host.Click("Step2/Btn3");
            Host.Click("Step3/Btn4");
            Assert.Equal(4, Step());
            Assert.Equal(gold + 4000, GoldInfo.GetGold());
            Assert.Equal(gem + 50, GoldInfo.GetGem());
            Assert.Equal(3, PropInfo.GetPropNum("1"));

            // The car shop: the menu background goes away for the shop's own steps and comes back.
            Host.Click("Step4/Btn5");
            Host.Click("Step5/Btn6");
            Assert.Equal(15, Step());
            Assert.True(UIManager.m_Instance.m_UICarService.gameObject.activeSelf);
            Assert.True(UIManager.m_Instance.bgColliderObj.activeSelf);
            Host.Click("Step15/Btn6_1");
            Assert.Equal(16, Step());
            Assert.False(UIManager.m_Instance.bgColliderObj.activeSelf);
            Host.Click("Step16/Btn6_2");
            Host.Click("Step17/Btn6_3");
            Assert.Equal(6, Step());
            Assert.True(UIManager.m_Instance.bgColliderObj.activeSelf);
            Host.Click("Step6/Btn7");
            Host.Click("Step7/Btn8");
            Host.Wait(0.5f);
            Assert.Equal(8, Step());
            Host.Click("Step8/Btn9");
            Host.Click("Step9/Btn10");
            Assert.Equal(10, Step());
            Assert.False(UIManager.m_Instance.m_UICarService.gameObject.activeSelf);
            Assert.Equal(gold + 2000, GoldInfo.GetGold());
            Assert.Empty(Engine.Errors);

            // A later start goes on where the tutorial stopped; nothing is paid twice.
            Host.Stop();
            Play.ToMenu(save);
            Assert.Equal(10, Step());
            Assert.Equal(gold + 2000, GoldInfo.GetGold());
            Assert.Equal(gem + 50, GoldInfo.GetGem());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void RaceStopsAtEachStepUntilItsMoveThenTheMenuEndsTheTutorial()
        {
            // The first part of the tutorial is done: its flag and its rewards are saved.
            string save = Play.Start();
            NewProcessInfo.SetNewProcess1(2);
            PropInfo.SetPropNum("1", 3);
            PropInfo.SetPropNum("2", 3);
            Host.Stop();
            Play.ToMenu(save);
            Assert.Equal(10, Step());
            Host.Click("Step10/Btn11");
            Host.Click("Step11/Btn12");
            Assert.True(UIManager.m_Instance.m_storymodelsManager.gameObject.activeSelf);
            Host.Click("Step12/Btn13");
            Host.Click("Step13/Btn14");
            Play.WaitForScene("XINSHOU");
            Assert.Equal(3, UIManager.GameModel);

            // Each step stops the car with its panel until the move it asks for.
            string[] moves = { "tap", "right", "left", "up", "right", "tap", "ProtectBtn", "AddSpeedBtn" };
            for (int id = 1; id <= 8; id++)
            {
                for (int i = 0; i < 600 && !Play.Shown("XinShou" + id); i++) Engine.Step();
                Assert.True(Play.Shown("XinShou" + id), "step " + id);
                float z = CarPlayer.MyPlayerObj.position.z;
                Host.Wait(1);
                Assert.Equal(z, CarPlayer.MyPlayerObj.position.z);
                string move = moves[id - 1];
                if (id == 2)
                {
                    Host.Swipe("left");
                    Assert.True(Play.Shown("XinShou2"));
                }
                if (move == "tap") Host.Click("XinShou" + id);
                else if (move.EndsWith("Btn")) Host.Click(move);
                else Host.Swipe(move);
                Assert.False(Play.Shown("XinShou" + id), "step " + id);
                Host.Wait(0.5f);
                Assert.True(CarPlayer.MyPlayerObj.position.z > z, "step " + id);
            }
            Assert.Equal(2, PropInfo.GetPropNum("1"));
            Assert.Equal(2, PropInfo.GetPropNum("2"));

            // The last zone ends the race: the car stops, XinShou9 leads back to the menu's last step.
            for (int i = 0; i < 600 && !Play.Shown("XinShou9"); i++) Engine.Step();
            Assert.True(Play.Shown("XinShou9"));
            Assert.Null(Play.Find("VictoryUI"));
            Assert.Null(Play.Find("GameOverUI"));
            Host.Click("XinShou9");
            Assert.Equal(3, NewProcessInfo.GetNewProcess1());
            Play.WaitForScene("UI");
            Host.Wait(0.5f);
            Assert.Equal(14, Step());
            Host.Click("Step14/Btn15");
            Assert.Equal(-1, Step());
            Assert.Equal(-1, NewProcessInfo.GetNewProcess1());
            Assert.Empty(Engine.Errors);

            Host.Stop();
            Play.ToMenu(save);
            Assert.Equal(-1, Step());
        }
    }
}
