// Issue 5: cars in the menu — the car shop, upgrades, skills, paint, one-key max, and the tab panels.
using System;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CarTests
    {
        /// The menu of a save holding this much gold and gems at this player level; the errors of
        /// the start are cleared so that a test sees only its own.
        static string Menu(int gold, int gems, int level, string save = null)
        {
            // The values are written after Play.Start and saved to PlayerPrefs.json before
            // Play.ToMenu, so the menu opens with this wallet and level.
            save = Play.Start(save);
            GoldInfo.SetGold(gold);
            GoldInfo.SetGem(gems);
            LVInfo.SetPlayerLv(level);
            PlayerPrefs.Save();
            Play.ToMenu(save);
            Engine.Errors.Clear();
            return save;
        }

        /// The car shop, from the bottom bar's button (or its own Open while the bar is not built).
        static UICarService Shop()
        {
            if (Play.Find("m_BuyCarBtn") != null) Host.Click("m_BuyCarBtn");
            else { UIManager.m_Instance.m_UICarService.Open(); Host.Wait(0.2f); }
            return UIManager.m_Instance.m_UICarService;
        }

        static void Click(string name, int times = 1)
        {
            // Each click must hit something, and the name serves as the failure message, so a
            // missing button fails at the click itself rather than at a later assertion.
            for (int i = 0; i < times; i++) Assert.True(Host.Click(name), name);
        }


        [Fact]
        public void ShopWalksTheCarsBuysWithGoldOrGemsAndUsesOne()
        {
            // With 10000 gold, 200 gems and level 15, the branches below all happen: a gold car
            // that fits, a gold car that does not, a gem car that fits and a car locked behind
            // level 30.
            string save = Menu(10000, 200, 15);
            UICarService s = Shop();
            Assert.True(s.m_LockUse.activeSelf);
            // One step left shows a car won only by summoning, which has no buy button.
            Click("m_UICarService/m_BtnLeft");
            Assert.Equal("X-blade", s.Tag1.text);
            Assert.Equal("通过召唤获得", s.LVxianzhi.text);
            Assert.False(s.m_BtnBuy.activeSelf);
            Click("m_UICarService/m_BtnRight", 2);
            Assert.Equal("GT-Y", s.Tag1.text);
            Assert.StartsWith("高性能赛车", s.m_LabelCarInfomation.text);
            Assert.Equal("250", s.m_LabelCurrentCarPrice.text);
            Assert.Equal("抢先体验价:250钻石", s.CarDZ.text);
            // Level 15 is under the required 30, so NoBuy takes the place of the buy button.
            Assert.Equal("需要30级以上可购买", s.LVxianzhi.text);
            Assert.False(s.m_BtnBuy.activeSelf);
            Assert.True(s.NoBuy.activeSelf);

            Click("m_UICarService/m_BtnRight");
            Assert.Equal("8000", s.m_LabelCurrentCarPrice.text);
            // Paying 8000 out of 10000 gold leaves 2000.
            Click("m_UICarService/m_BtnBuy");
            Assert.Equal(2000, GoldInfo.GetGold());
            Assert.True(s.m_BtnUse.activeSelf);
            Click("m_UICarService/m_BtnRight");
            // The next car costs more than the 2000 left, so buying it opens the gold mall, and
            // neither the wallet nor the owned cars change (no key 4).
            Click("m_UICarService/m_BtnBuy");
            Assert.True(UIManager.m_Instance.m_UIGoldMall.gameObject.activeSelf);
            Assert.Equal(2000, GoldInfo.GetGold());
            Assert.False(Hero.Instance.HeroCarAttDic.ContainsKey(4));
            Click("m_UICarService/m_BtnRight", 2);
            Assert.Equal("Vanquish", s.Tag1.text);
            Assert.Equal("110", s.m_LabelCurrentCarPrice.text);
            // Paying 110 out of 200 gems leaves 90.
            Click("m_UICarService/m_BtnBuy");
            Assert.Equal(90, GoldInfo.GetGem());
            Click("m_UICarService/m_BtnUse");
            Assert.True(s.m_LockUse.activeSelf);
            Assert.Empty(Engine.Errors);

            // After a restart the choice holds: car 6 is in use, and the owned keys are 1 (owned
            // before), 3 (the gold car) and 6 (the gem car).
            Play.ToMenu(save);
            Assert.Equal(6, Hero.Instance.m_currentID);
            Assert.Equal(new[] { 1, 3, 6 }, Hero.Instance.HeroCarAttDic.Keys);
            Assert.Equal(6, UI3DManager.m_Instance.m_TDCarManager.CurrentCar.id);
            Assert.True(Play.Shown("TDCarManager/Car6"));
        }

        [Fact]
        public void UpgradesRiseOneLevelPerPaymentUpToTheirMaximum()
        {
            // The save starts with 4000 gold at level 1, and each gold step below is paid from it
            // until 200 remain.
            Menu(4000, 0, 1);
            Click("m_UITop/m_UpdateBtn");
            UICarAttUpdate u = UIManager.m_Instance.m_UICarAttUpdate;
            Assert.Equal("500", u.m_maxSpeed.UpdatePriceLb.text);
            Click("m_maxSpeed/m_btnGold");
            // One step raises the next price from 500 to 800 and adds 11 to max speed per level:
            // 273 now, 284 next, and 295 after the third step.
            Assert.Equal("800", u.m_maxSpeed.UpdatePriceLb.text);
            Assert.Equal("273", u.m_maxSpeed.CurrentLb.text);
            Assert.Equal(">  284", u.m_maxSpeed.NextLb.text);
            Click("m_maxSpeed/m_btnGold", 2);
            Assert.Equal("295", u.m_maxSpeed.CurrentLb.text);
            // At level 3 max speed is full, so the max marker shows and the gold button is hidden.
            Assert.True(u.m_maxSpeed.m_btnGoldMax.activeSelf);
            Assert.False(Play.Shown("m_maxSpeed/m_btnGold"));
            Click("m_accelerate/m_btnGold", 2);
            Assert.Equal("14", u.m_accelerate.CurrentLb.text);
            Assert.True(u.m_accelerate.m_btnGoldMax.activeSelf);
            Click("m_capacity/m_btnGold", 2);
            Assert.Equal("110%", u.m_capacity.CurrentLb.text);
            Assert.Equal(200, GoldInfo.GetGold());
            // The third capacity step costs more than the 200 left, so the gold mall opens, the
            // grades stay 3,2,2 (speed, acceleration, capacity) and the gold does not change.
            Click("m_capacity/m_btnGold");
            Assert.True(UIManager.m_Instance.m_UIGoldMall.gameObject.activeSelf);
            Assert.Equal("3,2,2", CarInof.GetCarGrade(1));
            Assert.Equal(200, GoldInfo.GetGold());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void LastUpgradesOfCar5AndCar8Complete()
        {
            // The purchases and upgrades below must spend the 15500 gold to exactly 0, so any
            // change in a price shows up in the last assertion.
            Menu(15500, 480, 25);
            Shop();
            Click("m_UICarService/m_BtnRight", 4);
            Click("m_UICarService/m_BtnBuy");
            Click("m_UICarService/m_BtnUse");
            Click("m_UICarService/BackBtn");
            Click("m_UITop/m_UpdateBtn");
            // Five capacity steps take this car to 200%.
            Click("m_capacity/m_btnGold", 5);
            Assert.Equal("200%", UIManager.m_Instance.m_UICarAttUpdate.m_capacity.CurrentLb.text);
            Click("m_UICarAttUpdate/BackBtn");
            Shop();
            Click("m_UICarService/m_BtnRight", 3);
            Click("m_UICarService/m_BtnBuy");
            Click("m_UICarService/m_BtnUse");
            Click("m_UICarService/BackBtn");
            Click("m_UITop/m_UpdateBtn");
            Click("m_accelerate/m_btnGold", 4);
            Assert.Equal("20", UIManager.m_Instance.m_UICarAttUpdate.m_accelerate.CurrentLb.text);
            Assert.Equal(0, GoldInfo.GetGold());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void SkillsAreBoughtUpgradedAndEquippedIntoCar10sFourSlots()
        {
            // This test uses gems only: 300 at level 15. Each price is checked through the balance
            // that remains.
            Menu(0, 300, 15);
            Shop();
            Click("m_UICarService/m_BtnLeft", 3);
            Click("m_UICarService/m_BtnBuy");
            Click("m_UICarService/m_BtnUse");
            Click("m_UICarService/BackBtn");
            // Three steps left and one purchase leave 80 of the 300 gems, so this car costs 220;
            // it is car 10, whose skill slots are read below.
            Assert.Equal(80, GoldInfo.GetGem());

            Click("m_UITop/m_SkillBtn");
            UICarSkillInfo info = UIManager.m_Instance.m_UICarSkillInfo;
            // Item 0 is skill id 1 in SkillInfo, and item 2 is id 3. Buying it costs 25 gems (80
            // to 55), and its upgrade to LV.2 costs 14 (55 to 41).
            Click("UICarSkillItem0/BuyBtn");
            Assert.Equal("1", SkillInfo.GetSkillInfoHave(1));
            Assert.Equal(55, GoldInfo.GetGem());
            Click("UICarSkillItem0/m_UpdateBtn");
            Assert.Equal("LV.2", info.m_allSkills[0].m_Lv.text);
            Assert.Equal(41, GoldInfo.GetGem());
            Click("UICarSkillItem1/BuyBtn");
            Click("UICarSkillItem0/m_EquipBtn");
            Click("UICarSkillItem1/m_EquipBtn");
            // The slots are four comma-separated skill indexes, with -1 for an empty slot;
            // equipping items 0 and 1 fills the first two.
            Assert.Equal("0,1,-1,-1", CarInof.GetCarSkill(10));
            Assert.All(info.m_equipSkill, e => Assert.True(e.gameObject.activeSelf));
            Assert.Equal("jineng2", info.m_equipSkill[1].m_skillIcon.spriteName);
            // Pressing equip on a skill that is already equipped takes it off: the slot returns to
            // -1 and the icon's sprite name to empty.
            Click("UICarSkillItem0/m_EquipBtn");
            Assert.Equal("-1,1,-1,-1", CarInof.GetCarSkill(10));
            Assert.Equal("", info.m_equipSkill[0].m_skillIcon.spriteName);
            // Skill 1 cost 35, leaving 6 gems (41 − 35), too few for item 2; so the gold mall
            // opens and skill 3 stays unowned.
            Click("UICarSkillItem2/BuyBtn");
            Assert.True(UIManager.m_Instance.m_UIGoldMall.gameObject.activeSelf);
            Assert.Equal("0", SkillInfo.GetSkillInfoHave(3));
            Assert.Equal(6, GoldInfo.GetGem());
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void PaintIsPreviewedBoughtSelectedAndKeptAfterARestart()
        {
            string save = Menu(0, 100, 1);
            // The material is taken once, before the paint screen opens, so each assertion below
            // checks that the clicks changed this same material.
            Material car1 = UIManager.m_Instance.m_CarColorView.CarMaterials[0];
            Click("m_UITop/m_CarColorBtn");
            // Button 3 only previews its colour; blue is compared to 186/255 at three decimals.
            Click("ModelingBtn3");
            Assert.Equal(186 / 255f, car1.color.b, 3);
            Click("ModelingBtn2");
            Assert.Equal("40", UIManager.m_Instance.m_CarColorView.BuyNum.text);
            Assert.Equal(0f, car1.color.g);
            // Paint 2 costs 40 of the 100 gems and is stored as colour 1 of car 0, so button
            // numbers are one above the stored index, as button 1 selecting type 0 shows.
            Click("BuyBJ/BuyBtn");
            Assert.Equal(60, GoldInfo.GetGem());
            Assert.Equal("YES", CarInof.GetCarColor(0, 1));
            Assert.True(Play.Shown("ModelingBtn2/YES"));
            Click("ModelingBtn1");
            Assert.Equal(0, CarInof.GetCarColorType(0));
            Click("ModelingBtn2");
            Assert.Equal(1, CarInof.GetCarColorType(0));
            Click("m_CarColorView/BrckBtn");
            Assert.Equal(0f, car1.color.g);
            Assert.Empty(Engine.Errors);

            // After a restart, the selected paint 1 shows as pure red (1, 0, 0).
            Play.ToMenu(save);
            Color shown = UIManager.m_Instance.m_CarColorView.CarMaterials[0].color;
            Assert.Equal(new[] { 1f, 0f, 0f }, new[] { shown.r, shown.g, shown.b });
        }

        [Fact]
        public void OneKeyMaxAsksTheBillingAndMaxesOnlyWhenPaid()
        {
            Menu(0, 0, 1);
            Click("m_UITop/m_UpdateBtn");
            // Play.Console returns what the clicks print. Without payment the billing request is
            // sent, but the grades stay 0,0,0.
            string console = Play.Console(() => { Click("m_1Max1/m_btnMax"); Host.Wait(0.2f); });
            Assert.Contains("Billing request: 16,C级一键满级,3", console);
            Assert.Equal("0,0,0", CarInof.GetCarGrade(1));
            // BillingAnswer is swapped for one that answers "1", which counts as paid here. The
            // finally block puts it back, so a failing click cannot leave later tests paying.
            Func<string, string> unpaid = AndroidJavaObject.BillingAnswer;
            try
            {
                AndroidJavaObject.BillingAnswer = purchase => "1";
                Click("m_1Max1/m_btnMax");
                Host.Wait(0.2f);
            }
            finally { AndroidJavaObject.BillingAnswer = unpaid; }
            UICarAttUpdate u = UIManager.m_Instance.m_UICarAttUpdate;
            // Once paid, car 1 jumps to 3,2,3, where every gold button gives way to its max
            // marker; the upgrade test stops at 3,2,2 because it cannot afford capacity's third
            // level.
            Assert.Equal("3,2,3", CarInof.GetCarGrade(1));
            Assert.All(new[] { u.m_maxSpeed, u.m_accelerate, u.m_capacity }, i => Assert.True(i.m_btnGoldMax.activeSelf && i.m_1Max2.activeSelf));
            Assert.False(Play.Shown("m_btnMax"));
            Assert.Empty(Engine.Errors);
        }

        [Fact]
        public void StoreCarPanelAndAdministrateTabsSwitchTheirPanels()
        {
            Menu(0, 0, 1);
            UIManager m = UIManager.m_Instance;
            // Each store tab shows its own panel and select mark and hides the panel of the
            // previous tab.
            Click("UIGameStore/SummonBtn");
            Assert.True(m.m_UISummon.gameObject.activeSelf && Play.Shown("SummonBtn/select"));
            Click("UIGameStore/PropBtn");
            Assert.True(m.m_UIProp.gameObject.activeSelf && !m.m_UISummon.gameObject.activeSelf);
            Click("UIGameStore/CarBtn");
            Assert.True(m.m_UICarService.gameObject.activeSelf && !m.m_UIProp.gameObject.activeSelf && Play.Shown("CarBtn/select"));

            // The upgrade, skill and paint tabs replace one another's panel, and close hides their
            // content along with the select marks.
            Click("UICarAttAndSkillManager/m_UpdateBtn");
            Assert.True(m.m_UICarAttUpdate.gameObject.activeSelf && Play.Shown("m_UpdateBtn_select"));
            Click("UICarAttAndSkillManager/m_SkillBtn");
            Assert.True(m.m_UICarSkillInfo.gameObject.activeSelf && !m.m_UICarAttUpdate.gameObject.activeSelf);
            Click("UICarAttAndSkillManager/m_CarColorBtn");
            Assert.True(m.m_CarColorView.gameObject.activeSelf && !m.m_UICarSkillInfo.gameObject.activeSelf);
            Click("UICarAttAndSkillManager/m_CloseBtn");
            Assert.False(Play.Shown("m_ContentGo") || Play.Shown("m_CarColorBtn_select"));

            // The level and sell tabs swap panels, and close hides the whole administrate panel.
            Click("UICarAdministrate/m_LevelUpBtn");
            Assert.True(Play.Shown("m_LevelPanel"));
            Click("UICarAdministrate/m_SellOutBtn");
            Assert.True(Play.Shown("m_SellPanel") && !Play.Shown("m_LevelPanel"));
            Click("UICarAdministrate/m_CloseBtn");
            Assert.False(Play.Shown("UICarAdministrate"));
            Assert.Empty(Engine.Errors);
        }
    }
}
