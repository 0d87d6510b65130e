// The tutorial: in the menu, NewProcessInfo (a root; its Awake shows the overlay while the tutorial
// is not done) and the overlay NewProcess with its eighteen steps (NewProcessObj[i] = "Step" + i,
// each hidden, holding the button that leaves it and, in step 1, the name's input label); and the
// tutorial race "XINSHOU": the common race (UIManager.GameModel 3) with the story level's HUD
// (TUITU_UIManager: the shield and boost buttons), XinShou_UIManager's nine prompt panels and the
// nine A_新手流程 zones along the road.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterTutorial()
        {
            Engine.RegisterScene("XINSHOU", Xinshou);
        }

        static void UITutorial(UIManager uim)
        {
            NewProcessInfo info = Obj<NewProcessInfo>("NewProcessInfo");
            NewProcess np = Obj<NewProcess>("NewProcess", info.gameObject, false);
            info.RootNewProcess = np.gameObject;
            np.NewProcessObj = new GameObject[18];
            for (int i = 0; i < 18; i++) np.NewProcessObj[i] = Obj("Step" + i, np.gameObject, false);
            //每一步的按钮在它离开的那一步里：Btn1..Btn15 在第 0..14 步，Btn6_1..6_3 在第 15..17 步
            System.Func<string, int, UIButton> btn = (name, step) => Obj<UIButton>(name, np.NewProcessObj[step]);
            np.Btn1 = btn("Btn1", 0); np.Btn2 = btn("Btn2", 1); np.Btn3 = btn("Btn3", 2); np.Btn4 = btn("Btn4", 3);
            np.Btn5 = btn("Btn5", 4); np.Btn6 = btn("Btn6", 5); np.Btn7 = btn("Btn7", 6); np.Btn8 = btn("Btn8", 7);
            np.Btn9 = btn("Btn9", 8); np.Btn10 = btn("Btn10", 9); np.Btn11 = btn("Btn11", 10); np.Btn12 = btn("Btn12", 11);
            np.Btn13 = btn("Btn13", 12); np.Btn14 = btn("Btn14", 13); np.Btn15 = btn("Btn15", 14);
            np.Btn6_1 = btn("Btn6_1", 15); np.Btn6_2 = btn("Btn6_2", 16); np.Btn6_3 = btn("Btn6_3", 17);
            np.Name = Obj<UILabel>("Name", np.NewProcessObj[1]);
            np.Name.text = "";
            //引导结束后显示的菜单特效
            np.TeXiao1 = Obj("TeXiao1", uim.gameObject);
            np.TeXiao2 = Obj("TeXiao2", uim.gameObject);
            np.TeXiao3 = Obj("TeXiao3", uim.gameObject);
            np.TeXiao4 = Obj("TeXiao4", uim.gameObject);
            Engine.Fill(np);
        }

        /// The tutorial race: the common race with the car's own GameModel 2, so that neither the
        /// endless result (0) nor the story result (1) takes over at the end; the tutorial's
        /// XinShou9 panel does.
        static void Xinshou()
        {
            RaceParts r = RaceCommon(3);
            r.Car.GameModel = 2;
            //新手关卡的路上没有随机车辆（CarNPCMove 在 GameModel 3 不动）
            r.Traffic.enabled = false;
            GamePlayerUIManager gp = r.Hud;
            //保护和加速按钮（新手第 7、8 步）在 TUITU_UIManager 上，同剧情关卡
            TuituHud(gp);

            //九个提示面板，开始都隐藏；2 和 5 各有子物体 xinshou2
            XinShou_UIManager xs = Obj<XinShou_UIManager>("XinShou_UIManager", gp.gameObject);
            GameObject[] panels = new GameObject[9];
            for (int i = 0; i < 9; i++) panels[i] = Obj("XinShou" + (i + 1), xs.gameObject, false);
            Obj("xinshou2", panels[1], false);
            Obj("xinshou2", panels[4], false);
            xs.XinShou1 = panels[0]; xs.XinShou2 = panels[1]; xs.XinShou3 = panels[2];
            xs.XinShou4 = panels[3]; xs.XinShou5 = panels[4]; xs.XinShou6 = panels[5];
            xs.XinShou7 = panels[6]; xs.XinShou8 = panels[7]; xs.XinShou9 = panels[8];

            //新手流程区域 1..9：横跨四条车道，沿路依次排开。间距 150：第 4 步的跳跃（加速时约飞 100）
            //落地之后才到第 5 步，停在空中的车接不到滑动
            for (int i = 1; i <= 9; i++)
            {
                GameObject zone = Obj("XinShouZone" + i);
                zone.transform.position = new Vector3(0, 0, XinshouZoneStart + (i - 1) * XinshouZoneSpace);
                RaceZone(zone, new Vector3(LaneWidth / 2, 1, 0), new Vector3(14, 2, 10));
                zone.AddComponent<A_新手流程>().新手流程ID = i;
            }
        }

        const float XinshouZoneStart = 200;   // past the countdown
        const float XinshouZoneSpace = 150;
    }
}
