// Issue: the lucky draw (UISummon and the "Summon" scene).
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SummonTests
    {
        /// The menu of a player with this much gold and gems; the draws' random numbers fixed.
        static void MenuWith(int gold, int gem)
        {
            // The first ToMenu creates the save; the wallet is then written and saved, and the
            // second ToMenu loads it.
            string save = Play.ToMenu();
            GoldInfo.SetGold(gold);
            GoldInfo.SetGem(gem);
            PlayerPrefs.Save();
            Play.ToMenu(save);
            // The seed is fixed just before the summon screen opens, so the slots drawn are the
            // same in every run.
            UnityEngine.Random.seed = 3;
            Host.Click("m_SummonBtn");
        }

        /// Gold, gems and props (sheji, fangyu, jiasu) that the shown slots give.
        static int[] Shown(SummonManager m)
        {
            // The order of the kinds matches Wallet: gold, gems, then props 0, 1 and 2, so won[i]
            // adds to Wallet()[i].
            string[] kinds = { "gold", "Diamonds", "sheji", "fangyu", "jiasu" };
            int[] won = new int[5];
            foreach (SummonInfo s in m.summonInfo)
                won[System.Array.IndexOf(kinds, s.Icon.spriteName)] += int.Parse(s.Number.text.TrimStart('+'));
            return won;
        }

        static int[] Wallet()
        {
            return new[] { GoldInfo.GetGold(), GoldInfo.GetGem(), PropInfo.GetPropNum("0"), PropInfo.GetPropNum("1"), PropInfo.GetPropNum("2") };
        }

        [Fact]
        public void BasicAndPremiumDrawsPayWhatTheSlotsShow()
        {
            MenuWith(3000, 110);
            int[] before = Wallet();
            Host.Click("UIManager/m_UISummon/PrimaryBtn");
            UIManager uim = UIManager.m_Instance;
            Assert.True(uim.SummoAnim.isPlaying);
            SummonManager m = Object.FindObjectOfType<SummonManager>();
            Assert.Equal("初级召唤", m.Tag_lb.text);
            int[] won = Shown(m), after = Wallet();
            // A basic draw costs 2000 gold and pays what its slots show; for example, with 3000
            // gold and 500 gold won, 1500 is left.
            Assert.Equal(before[0] - 2000 + won[0], after[0]);
            for (int i = 1; i < 5; i++) Assert.Equal(before[i] + won[i], after[i]);
            Host.Wait(1f);
            // One second after the draw the animation object is hidden.
            Assert.False(uim.SummoAnim.gameObject.activeSelf);

            Host.Click("SummonManager/BackBtn");
            before = Wallet();
            Host.Click("UIManager/m_UISummon/SeniorBtn");
            m = Object.FindObjectOfType<SummonManager>();
            Assert.Equal("高级召唤", m.Tag_lb.text);
            won = Shown(m);
            after = Wallet();
            // A premium draw costs 50 gems; gold changes only by the gold it wins, and the top bar
            // shows the new total.
            Assert.Equal(before[1] - 50 + won[1], after[1]);
            Assert.Equal(before[0] + won[0], after[0]);
            Assert.Equal(after[0].ToString(), uim.m_UITop.m_LabelGold.text);

            //头奖：12号车
            Host.Click("SummonManager/BackBtn");
            // Seed 97 gives the premium draw a new-car slot, which adds car 12.
            UnityEngine.Random.seed = 97;
            Host.Click("UIManager/m_UISummon/SeniorBtn");
            Assert.Contains(Object.FindObjectOfType<SummonManager>().summonInfo, s => s.Icon.spriteName == "newcar");
            Assert.Contains(12, UIDataPersist.ReadHeroCar());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void TooLittleOpensTheMallRepeatChargesAndEscapeGoesBack()
        {
            MenuWith(12500, 0);
            UIManager uim = UIManager.m_Instance;
            Host.Click("UIManager/m_UISummon/SeniorBtn");
            // With 0 gems the premium draw opens the mall on its gem tab.
            Assert.True(uim.m_UIGoldMall.m_UIBuyGem.gameObject.activeInHierarchy);
            Host.Click("UIManager/m_UIGoldMall/BackBtn");

            Host.Click("UIManager/m_UISummon/PrimaryBtn");
            SummonManager first = Object.FindObjectOfType<SummonManager>();
            int gold = GoldInfo.GetGold();
            Host.Click("SummonManager/RepeatBtn");
            SummonManager m = Object.FindObjectOfType<SummonManager>();
            Assert.NotSame(first, m);
            // A repeat leaves exactly one SummonManager in the scene.
            Assert.Single(Engine.SceneObjects(), g => g.GetComponent<SummonManager>() != null);
            // The repeat costs 10000 gold and pays what its new slots show.
            Assert.Equal(gold - 10000 + Shown(m)[0], GoldInfo.GetGold());

            Host.Click("SummonManager/RepeatBtn");
            // After two basic draws there is not enough gold for another, so the mall opens on its
            // gold tab.
            Assert.True(m.m_UIGoldMall.m_UIBuyGold.gameObject.activeInHierarchy);
            Host.Key(KeyCode.Escape);
            // Escape closes the draw scene and returns to the summon screen without asking the
            // game to quit.
            Assert.Null(Object.FindObjectOfType<SummonManager>());
            Assert.True(uim.m_UISummon.gameObject.activeSelf);
            Host.Click("UIManager/m_UISummon/BackBtn");
            Assert.False(uim.m_UISummon.gameObject.activeSelf);
            Assert.Equal(GoldInfo.GetGold().ToString(), uim.m_UITop.m_LabelGold.text);
            // The top bar label and UIManager.Gold must both match the stored gold after all the
            // draws.
            Assert.Equal(GoldInfo.GetGold(), UIManager.Gold);
            Assert.False(Engine.QuitRequested);
            Assert.Empty(Engine.Errors);
        }
    }
}
