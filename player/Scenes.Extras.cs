// The lucky draw and the screenshot sharing. In the menu: UISummon's screen (hidden until its Open,
// each tutorial tip's button inside its tip), the summon animation (Zuanquan, clip "001", hidden
// until a draw), SummonObj hidden until a draw, and the "Main Camera" with Demo and its share button
// FX_btn. The "Summon" scene, loaded additively over the menu for each draw: SummonManager with its
// five reward slots (children "Number", "Icon"), the prize tables and its own gold and gem mall.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterExtras()
        {
            Engine.RegisterScene("Summon", Summon);
        }

        static void UIExtras(UIManager uim)
        {
            UISummon summon = uim.m_UISummon;
            TutorialTips(summon.NewProcessObj1, summon.NewProcessBtn1, summon.NewProcessObj2, summon.NewProcessBtn2);
            summon.gameObject.SetActive(false);

            uim.SummoAnim.gameObject.AddComponent<Zuanquan>();
            uim.SummoAnim.AddClip(new AnimationClip(), "001");
            uim.SummoAnim.gameObject.SetActive(false);
            uim.SummonObj.SetActive(false);

            //Demo 的返回键会退出游戏：它同 ControlEsc 一样只在主界面本身起作用，界面打开时随 ESC 隐藏
            Obj<Demo>("Main Camera", uim.ESC);
        }

        static void Summon()
        {
            SummonManager m = Obj<SummonManager>("SummonManager");
            m.summonInfo = new SummonInfo[5];
            for (int i = 0; i < m.summonInfo.Length; i++)
            {
                SummonInfo s = Obj<SummonInfo>("SummonInfo" + i, m.gameObject);
                s.Number = Obj<UILabel>("Number", s.gameObject);
                s.Icon = Obj<UISprite>("Icon", s.gameObject);
                m.summonInfo[i] = s;
            }
            m.ChuGoldNumber = new[] { 100, 200, 500, 1000, 2000, 5000, 10000 };
            m.ChuGemNumber = new[] { 1, 2, 3, 5, 10, 20, 50 };
            m.GaoGoldNumber = new[] { 1000, 2000, 3000, 5000, 10000, 20000, 50000 };
            m.GaoGemNumber = new[] { 5, 10, 15, 20, 30, 50, 100 };

            Engine.Fill(m);
            UIGoldMall mall = m.m_UIGoldMall;
            Obj("xuanzhong", mall.BuyGoldBtn.gameObject, false);
            Obj("xuanzhong", mall.BuyGemBtn.gameObject, false);
            for (int i = 0; i < 5; i++)
            {
                Obj<UIGoldType>("UIGoldType" + i, mall.m_UIBuyGold.gameObject).Type = i;
                Obj<UIGenType>("UIGenType" + i, mall.m_UIBuyGem.gameObject).Type = i;
            }
            mall.m_UIBuyGold.gameObject.SetActive(false);
            mall.m_UIBuyGem.gameObject.SetActive(false);
            mall.gameObject.SetActive(false);
        }
    }
}
