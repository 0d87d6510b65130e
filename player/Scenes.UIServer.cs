// The menu's screens that talk to the server: HttpManager (a root), the daily sign-in, the ranking
// with its reward explanation, the name panels, the profile with its titles and the no-network
// screen. Each screen is UIManager's placeholder (UIUserName a new one), hidden until opened; the
// builder adds the arrays, the numbers the code reads and the children it finds by name.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        // the levels of the titles, as UITopManager.SetTopHeroData names them
        static readonly int[] TitleLevels = { 2, 5, 10, 15, 25, 35, 50, 65, 80, 99 };

        static void UIServer(UIManager uim)
        {
            Obj<HttpManager>("HttpManager");

            UIDailySignin sign = uim.m_UIDailySignin;
            sign.Signinfo = "";
            sign.m_ReceivingDaily = new UIReceivingDaily[7];
            for (int i = 0; i < 7; i++) sign.m_ReceivingDaily[i] = ServerDay(Obj<UIReceivingDaily>("Day" + (i + 1), sign.gameObject), 0);
            ServerDay(sign.m_Day5, 5);
            ServerDay(sign.m_Day7, 7);
            sign.gameObject.SetActive(false);

            UIRanking rank = uim.m_UIRanking;
            Object.DestroyImmediate(rank.m_uireward.gameObject);
            rank.m_uireward = uim.m_UIRewardExplainView;
            rank.RankViews = new UIRankView[20];    // Open finds them by name
            GameObject grid = Obj("Grid", Obj("Scroll View", rank.gameObject));
            for (int i = 1; i <= 20; i++) Obj<UIRankView>("RankView" + i, grid);
            Obj<UILabel>("Label", rank.wushuju);
            rank.wushuju.SetActive(false);
            rank.gameObject.SetActive(false);

            UIRewardExplainView explain = uim.m_UIRewardExplainView;
            explain.m_RewardExplains = new UIRewardExplain[5];
            for (int i = 0; i < 5; i++)
            {
                UIRewardExplain e = Obj<UIRewardExplain>("UIRewardExplain" + i, explain.gameObject, false);
                e.Icons = new GameObject[2];
                for (int j = 0; j < 2; j++)
                {
                    e.Icons[j] = Obj<UISprite>("Icon" + j, e.gameObject).gameObject;
                    Obj<UILabel>("num", e.Icons[j]);
                }
                explain.m_RewardExplains[i] = e;
            }
            explain.gameObject.SetActive(false);

            uim.m_UIModifyName.gameObject.SetActive(false);
            Obj<UIUserName>("UIUserName", uim.gameObject, false);

            UITitle title = uim.m_UITitle;
            title.m_TitleName = new TitleName[TitleLevels.Length];
            for (int i = 0; i < TitleLevels.Length; i++)
            {
                title.m_TitleName[i] = Obj<TitleName>("TitleName" + i, title.gameObject);
                title.m_TitleName[i].LV = TitleLevels[i];
            }
            title.gameObject.SetActive(false);

            uim.m_NONetwork.gameObject.SetActive(false);
        }

        /// A day of the sign-in (Type 0), or its 5th/7th-day bonus (Type 5/7): its buttons and its
        /// "signed" mark stay hidden until UIDailySignin.Open shows them.
        static UIReceivingDaily ServerDay(UIReceivingDaily d, int type)
        {
            Engine.Fill(d);
            d.Type = type;
            d.Buqian.gameObject.SetActive(false);
            d.Qiandao.gameObject.SetActive(false);
            d.Yes.SetActive(false);
            return d;
        }
    }
}
