// The story mode. In the menu: the story panel (STORYMODELS_UI_Manager, hidden until its Open) holding
// the five chapter buttons (StoryButtonManager with GuankaLevelInfo, lock "NOButton", stars "n/30")
// and the level screen (UILevelView): the fifty level buttons LevelBtn1..50 under RootBtn, ten a
// chapter, each with its number "Describe", lock "NO", stars "Stars1".."Stars3" and selection
// "xuanzhongtai"; the goal, the two rewards (each with its "yilingqu" mark), the repeat reward and
// the three-star reward. The race "TUITU": the common race parts (UIManager.GameModel 2) with the
// level's props (SetCheckpointInit1.PropObj: 0 coin, 1 speed pad, 2 gun pickup, 3 random prop box),
// the HUD's level panels (TUITU_UIManager), the rival car (NPCAI, for the levels that have an NPCAI
// file) and the finish zone at the level's length (GamePlayerUIManager.MapLength).
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterStory()
        {
            Engine.RegisterScene("TUITU", Tuitu);
        }

        static void UIStory(UIManager uim)
        {
            STORYMODELS_UI_Manager story = uim.m_storymodelsManager;
            GameObject panel = story.gameObject;

            //章节：五个按钮，GuankaLevelInfo.LevelID 1..5
            StoryButtonManager chapters = Obj<StoryButtonManager>("StoryButtonManager", panel);
            chapters.StoryButton = new UIButton[5];
            chapters.StarsNumberLB = new UILabel[5];
            chapters.StarsObj = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                UIButton b = chapters.StoryButton[i] = Obj<UIButton>("StoryButton" + (i + 1), chapters.gameObject);
                GuankaLevelInfo info = b.gameObject.AddComponent<GuankaLevelInfo>();
                info.LevelID = i + 1;
                info.LevelName = "第" + (i + 1) + "章";
                info.NOButton = Obj("NOButton", b.gameObject);
                chapters.StarsObj[i] = Obj("StarsObj", b.gameObject);
                chapters.StarsNumberLB[i] = Obj<UILabel>("StarsNumberLB", chapters.StarsObj[i]);
            }
            //章节星数：界面建好后（存档读入时）显示一次；每次回到主界面场景重建
            Engine.Post(chapters.InfoStars);

            //关卡界面
            UILevelView view = uim.m_UILeveView;
            view.transform.parent = panel.transform;
            Engine.Fill(view);
            view.RewardExplain = new UILabel[2];
            view.RewardIocn = new UISprite[2];
            for (int i = 0; i < 2; i++)
            {
                view.RewardIocn[i] = Obj<UISprite>("RewardIocn" + i, view.gameObject);
                Obj("yilingqu", view.RewardIocn[i].gameObject, false);
                view.RewardExplain[i] = Obj<UILabel>("RewardExplain", view.RewardIocn[i].gameObject);
            }
            Obj("yilingqu", view.RepeatReward, false);
            Obj<UILabel>("RewardExplain", view.RepeatReward);
            Obj("yilingqu", view.RewardStar3, false);
            Obj<UILabel>("RewardExplain", view.RewardStar3);
            view.RootBtn.transform.parent = view.ScrollView.transform;
            view.LevelBtn = new UIButton[50];
            for (int i = 0; i < 50; i++)
            {
                UIButton b = Obj<UIButton>("LevelBtn" + (i + 1), view.RootBtn);
                LevelBtnInfo info = b.gameObject.AddComponent<LevelBtnInfo>();
                info.GuankaName = (i / 10 + 1) + "-" + (i % 10 + 1);
                info.StarsUI = new GameObject[3];
                info.LV = Obj<UILabel>("Describe", b.gameObject);
                Obj("NO", b.gameObject);
                for (int s = 1; s <= 3; s++) Obj("Stars" + s, b.gameObject, false);
                Obj("xuanzhongtai", b.gameObject, false);
            }
            //btn1..btn3 是测试用的给星按钮，界面上不显示
            view.btn1.gameObject.SetActive(false);
            view.btn2.gameObject.SetActive(false);
            view.btn3.gameObject.SetActive(false);
            panel.SetActive(false);
        }

        /// The story level race.
        static void Tuitu()
        {
            //对手车：有 "NPCAI{B}_{S}" 的关卡（每章第十关），在玩家车前 50 的第三条车道起跑。它先于玩家车
            //开始（Start），AIType 0 的对手由 CarPlayer.Start 按玩家车速定速
            if (Resources.Load("NPCAI" + SetCheckpointInit1.Big_Checkpoint_ID + "_" + SetCheckpointInit1.Small_Checkpoint_ID) != null)
            {
                GameObject rival = Obj("NPCAI");
                rival.layer = 15;
                rival.transform.position = new Vector3(LaneWidth, 0, 50);
                RaceTrigger(rival, new Vector3(0, 0.75f, 0), new Vector3(1.8f, 1.5f, 4));
                rival.AddComponent<Rigidbody>().isKinematic = true;
                rival.AddComponent<NPCAI>();
            }
            RaceParts r = RaceCommon(2);
            GamePlayerUIManager gp = r.Hud;

            //关卡的道具布置："GuanKa{B}_{S}" 的 类型,x,z
            SetCheckpointInit1 level = Obj<SetCheckpointInit1>("SetCheckpointInit1");
            level.PropObj = new GameObject[4];
            level.PropObj[0] = Engine.Prefab("PropCoin", go => { RaceCoin(go, Vector3.zero); go.AddComponent<DestroyGold>(); });
            level.PropObj[1] = Engine.Prefab("PropSpeedPad", go => { RaceSpeedPad(go, Vector3.zero); go.AddComponent<DestroyGold>(); });
            level.PropObj[2] = Engine.Prefab("PropGun", go =>
            {
                RaceZone(go, new Vector3(0, 1, 0), new Vector3(2.4f, 2, 6));
                go.AddComponent<A_枪道具>();
                go.AddComponent<DestroyGold>();
            });
            GameObject effect = Engine.Prefab("PropEffect", go => go.AddComponent<DestroyGold>());
            level.PropObj[3] = Engine.Prefab("PropBox", go =>
            {
                RaceZone(go, new Vector3(0, 1, 0), new Vector3(2.4f, 2, 6));
                go.AddComponent<A_随机道具>().道具特效 = effect;
                go.AddComponent<A_播放音乐>().音效的名字 = "daoju";
                go.AddComponent<DestroyGold>();
            });

            //终点：关卡长度处横跨四条车道；玩家车（层 9）进入时结算，对手车（层 15）先到则名次为 1
            GameObject finish = Obj("TuiTuOver");
            finish.transform.position = new Vector3(0, 0, GamePlayerUIManager.MapLength);
            RaceTrigger(finish, new Vector3(LaneWidth / 2, 1, 0), new Vector3(4 * LaneWidth, 2, 4));
            finish.AddComponent<TriggerObject>().defaultTrigger = true;
            finish.AddComponent<C_判断进入区域推图终点>();
            finish.AddComponent<A_推图结算>();
            finish.AddComponent<TuiTuOver>();

            TuituHud(gp);
        }

        /// The level's HUD and result panels (TUITU_UIManager) on the race's HUD: its victory and
        /// failure panels, stars, pause panel's restart; the shield and boost buttons (child "Buy"
        /// shows the gem price when no prop is left) in place of the endless race's boost and gun.
        static void TuituHud(GamePlayerUIManager gp)
        {
            TUITU_UIManager t = Obj<TUITU_UIManager>("TUITU_UIManager", gp.gameObject);
            gp.AddSpeedBtn.gameObject.SetActive(false);
            gp.GunBtn.gameObject.SetActive(false);
            t.AddSpeedBtn = Obj<UIButton>("AddSpeedBtn", t.gameObject);
            t.AddSpeedNum = Obj<UILabel>("AddSpeedNum", t.AddSpeedBtn.gameObject);
            Obj<UISprite>("Buy", t.AddSpeedBtn.gameObject, false).spriteName = "Diamonds";
            t.ProtectBtn = Obj<UIButton>("ProtectBtn", t.gameObject);
            t.ProtectNum = Obj<UILabel>("ProtectNum", t.ProtectBtn.gameObject);
            Obj<UISprite>("Buy", t.ProtectBtn.gameObject, false).spriteName = "Diamonds";
            t.StopRestartBtn = gp.Restart_btn;

            GameObject win = t.VictoryUI = gp.VictoryUI;
            t.StarsUI = gp.StarsUI;
            foreach (GameObject s in t.StarsUI) s.SetActive(false);
            t.MapName = Obj<UILabel>("MapName", win);
            t.MapTarget = Obj<UILabel>("MapTarget", win);
            t.Results = Obj<UILabel>("Results", win);
            t.Reward = new GameObject[4];
            string[] rewards = { "Reward1", "Reward2", "RepeatReward", "RewardStar3" };
            for (int i = 0; i < 4; i++)
            {
                GameObject rw = t.Reward[i] = Obj(rewards[i], win, false);
                rw.AddComponent<UISprite>().spriteName = i < 3 ? "gold" : "Diamonds";
                Obj<UILabel>("RewardExplain", rw);
                Obj("yilingqu", rw, false);
            }
            t.VictoryBackBtn = Obj<UIButton>("VictoryBackBtn", win);
            t.VictoryRestartBtn = Obj<UIButton>("VictoryRestartBtn", win);
            t.m_TweenProgressSprite = RaceProgressBar(win);
            t.m_TweenProgressSprite.label = Obj<UILabel>("label", t.m_TweenProgressSprite.gameObject);

            GameObject lose = t.FailureUI = gp.FailureUI;
            t.FailureBackBtn = Obj<UIButton>("FailureBackBtn", lose);
            t.FailureRestartBtn = Obj<UIButton>("FailureRestartBtn", lose);
            //失败后的提示：去升级、买车、买道具、装备技能
            t.GZBtn = Obj<UIButton>("GZBtn", lose);
            t.BuyCarBtn = Obj<UIButton>("BuyCarBtn", lose);
            t.BuyPropGZBtn = Obj<UIButton>("BuyPropGZBtn", lose);
            t.ZBGZBtn = Obj<UIButton>("ZBGZBtn", lose);
        }
    }
}
