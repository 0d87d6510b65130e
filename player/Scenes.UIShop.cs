// The menu's shop and rewards: props and their upgrades, pilots, stamina, daily tasks, collection,
// gift packs, the gold and gem mall, VIP and achievements (with the prefab "AchievementView").
// Each screen is UIManager's placeholder, hidden until its Open; the builder adds the arrays, the
// children the code finds by name, and puts each tutorial tip's button inside its tip.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>
        /// Finishes the shop screens, giving each one its arrays, ids and child objects and then
        /// hiding it. Packages go through ShopPackage, and AchievementView is passed to
        /// Engine.RegisterPrefab as a setup callback instead of being built here.
        /// </summary>
        static void UIShop(UIManager uim)
        {
            UIProp prop = uim.m_UIProp;
            prop.PropNum = ObjArray<UILabel>("PropNum", prop.gameObject, 3);
            prop.m_UIPropUpdate = ObjArray<UIPropUpdate>("UIPropUpdate", prop.gameObject, 3);
            for (int i = 0; i < 3; i++)
            {
                UIPropUpdate u = prop.m_UIPropUpdate[i];
                // Prop i gets PropID i, for i = 0 to 2, matching its index in m_UIPropUpdate.
                u.PropID = i;
                // Each prop has five images for its current upgrade level and five for its next
                // level.
                u.UpdatePropImage = ObjArray("UpdatePropImage", u.gameObject, 5);
                u.NextUpdatePropImage = ObjArray("NextUpdatePropImage", u.gameObject, 5);
            }
            TutorialTips(prop.NewProcessObj1, prop.NewProcessBtn1, prop.NewProcessObj2, prop.NewProcessBtn2);
            prop.gameObject.SetActive(false);

            UIPilot pilot = uim.m_UIPilot;
            pilot.Attribute = ObjArray<UILabel>("Attribute", pilot.gameObject, 3);
            TutorialTips(pilot.NewProcessObj1, pilot.NewProcessBtn1, pilot.NewProcessObj2, pilot.NewProcessBtn2);
            pilot.gameObject.SetActive(false);

            uim.m_UIBuyTiLi.gameObject.SetActive(false);

            UIDailyTasks tasks = uim.m_UIDailyTasks;
            tasks.m_tasks = ObjArray<UITasks>("UITasks", tasks.gameObject, 3);
            TutorialTips(tasks.NewProcessObj1, tasks.NewProcessBtn1, tasks.NewProcessObj2, tasks.NewProcessBtn2);
            tasks.gameObject.SetActive(false);

            UICollection collection = uim.m_UICollection;
            collection.FigUI = ObjArray<UISprite>("FigUI", collection.gameObject, 4);
            collection.gameObject.SetActive(false);

            //礼包：主界面的一个（Type 0），结算用的四个（Type 1，PackageID 选一个）
            ShopPackage(uim.m_UIPackage, 0);
            // This replaces m_UIPackages on the manager with four new packages, each then set up
            // as Type 1.
            uim.m_UIPackages = ObjArray<UIPackage>("m_UIPackages", uim.gameObject, 4);
            foreach (UIPackage p in uim.m_UIPackages) ShopPackage(p, 1);

            UIGoldMall mall = uim.m_UIGoldMall;
            // Both mall tab buttons get a hidden "xuanzhong" child.
            Obj("xuanzhong", mall.BuyGoldBtn.gameObject, false);
            Obj("xuanzhong", mall.BuyGemBtn.gameObject, false);
            UIGoldType[] golds = ObjArray<UIGoldType>("UIGoldType", mall.m_UIBuyGold.gameObject, 5);
            UIGenType[] gems = ObjArray<UIGenType>("UIGenType", mall.m_UIBuyGem.gameObject, 5);
            // Gold and gem entries share the same index as Type, so golds[2] and gems[2] both get
            // Type 2.
            for (int i = 0; i < 5; i++) { golds[i].Type = i; gems[i].Type = i; }
            mall.m_UIBuyGold.gameObject.SetActive(false);
            mall.m_UIBuyGem.gameObject.SetActive(false);
            mall.gameObject.SetActive(false);

            uim.m_UIBuyVIP.gameObject.SetActive(false);
            uim.m_UIAchievement.gameObject.SetActive(false);

            Engine.RegisterPrefab("AchievementView", go =>
            {
                AchievementView v = go.AddComponent<AchievementView>();
                // jiangli is read only after Engine.Fill, so it must already be set by the time
                // Icon and num are added under it.
                Engine.Fill(v);
                Obj<UISprite>("Icon", v.jiangli);
                Obj<UILabel>("num", v.jiangli);
            });
        }

        static void ShopPackage(UIPackage p, int type)
        {
            Engine.Fill(p);
            p.Type = type;
            // PackagePOSs starts as four zero vectors, and nothing in this method fills them in.
            p.PackageObjs = ObjArray("Package", p.gameObject, 4);
            p.PackagePOSs = new Vector3[4];
            UIButton[] buy = { p.BuyBtn1, p.BuyBtn2, p.BuyBtn3, p.BuyBtn4 };
            // Buy button i is moved under package i, so BuyBtn1 sits under the first "Package"
            // child, and so on for all four.
            for (int i = 0; i < 4; i++) buy[i].transform.parent = p.PackageObjs[i].transform;
            p.gameObject.SetActive(false);
        }
    }
}
