/*
 * Drives the main menu's top bar, which shows gold, gems, level, a level title, an experience bar,
 * life sprites and the chosen pilot; its buttons open other panels through UIManager. Start loads
 * the stored gold, gems and life reference time before the first SetTopHeroData. Each frame,
 * Update compares now with the reference time in dt2, restores one life per ReplyTime and moves
 * the reference forward while keeping leftover time; BuyTL refills all slots and resets the
 * reference. IsHidden, called by several panels, toggles the menu parts around this bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITopManager : MonoBehaviour
{
    public GameObject m_ObjRank;

    public GameObject m_ObjOil;
    public GameObject m_ObjGold;
    public GameObject m_ObjTcry;

    public UILabel m_LabelGold;
    public UILabel m_LabelTcry;
    public UILabel CountDownTime_lb;

    /// <summary>
    /// Indexed by life slot. Update can set slots 0 to 4, so the list needs at least five entries.
    /// </summary>
    public List<UISprite> m_SpriteLifes;
    /// <summary>
    /// Cached copy of the reference time stored in Physicals, reloaded each time that time is
    /// written.
    /// </summary>
    public string dt2;

    public UIButton RankingBtn;
    public UIButton DailySigninBtn;

    public UILabel LV_lb;
    public UISprite ExperienceBar;

    public UIButton BuyGemBtn;
    public UIButton BuyGoldBtn;
    public UILabel Call_lb;

    public UIButton CollectionBtn;
   
    public UISprite VIP;
    /// <summary>
    /// Sent as a string to Check_add by the daily sign-in entries.
    /// </summary>
    public int vip;
    public UIButton VipBtn;
    public UIButton DailyActivitiesBtn;
    public UIButton AchievementBtn;
    //车身——车颜色按钮
    public UIButton m_CarColorBtn;
    //升级/装备
    public UIButton m_UpdateBtn;
    //技能
    public UIButton m_SkillBtn;
    //VIP特权
    public UIButton m_VIPBtn;
    //召唤
    public UIButton m_SummonBtn;

    public UIButton PilotBtn;
    public UISprite PilotIcon;
    public UILabel PilotName;
    public UIButton BuyTLBtn;
    public UIButton SetupBtn;

    public GameObject CJ_Tanhao;

    public UIButton LVbtn;
	// Use this for initialization
	void Start ()
    {
        // dt2 must be loaded here, before the first Update, which measures life regeneration from
        // it.
        dt2 = Physicals.GetOffHeartTime();
        Hero.Instance.m_gold = GoldInfo.GetGold();
        Hero.Instance.m_tcystar = GoldInfo.GetGem();
        SetTopHeroData();
        UIEventListener.Get(RankingBtn.gameObject).onClick = OnRankingBtn;
        UIEventListener.Get(DailySigninBtn.gameObject).onClick = OnDailySigninBtnBtn;
        UIEventListener.Get(BuyGemBtn.gameObject).onClick = OnOpenBuyGem;
        UIEventListener.Get(BuyGoldBtn.gameObject).onClick = OnOpenBuyGold;
        UIEventListener.Get(CollectionBtn.gameObject).onClick = OnCollectionBtn;
        UIEventListener.Get(VipBtn.gameObject).onClick = OnVipBtn;
        UIEventListener.Get(DailyActivitiesBtn.gameObject).onClick = OnDailyActivitiesBtn;
        UIEventListener.Get(AchievementBtn.gameObject).onClick = OnAchievementBtn;
        UIEventListener.Get(m_CarColorBtn.gameObject).onClick = OnCarColorBtn;
        UIEventListener.Get(m_UpdateBtn.gameObject).onClick = OnClickUpdateEvt;
        UIEventListener.Get(m_SkillBtn.gameObject).onClick = OnClickSkillEvt;
        //VIP特权
        UIEventListener.Get(m_VIPBtn.gameObject).onClick = OnVIPBtn;
        UIEventListener.Get(m_SummonBtn.gameObject).onClick = OnSummonBtn;

        UIEventListener.Get(PilotBtn.gameObject).onClick = OnPilotBtn;

        UIEventListener.Get(BuyTLBtn.gameObject).onClick = OnBuyTL;

        UIEventListener.Get(SetupBtn.gameObject).onClick = OnSetupBtn;

        UIEventListener.Get(LVbtn.gameObject).onClick = OnLVbtn;

        // A missing PilotID key is stored as -1, so SetPilotIcon takes its no-pilot branch.
        if (PlayerPrefs.HasKey("PilotID") == false)
        {
            linghangyuanInfo.SetPilotID(-1);
        }
        SetPilotIcon();
        // CJ_Tanhao is shown only when the achievement panel's IsGo returns true.
        if (UIManager.m_Instance.m_UIAchievement.IsGo() == true)
        {
            CJ_Tanhao.SetActive(true);
        }
        else
        {
            CJ_Tanhao.SetActive(false);
        }
	}

    public void OnLVbtn(GameObject go) {
        UIManager.m_Instance.m_UITitle.Open();
    }

    public void OnSetupBtn(GameObject go) {
        UIManager.m_Instance.m_UISetup.Open();
    }

    public void OnBuyTL(GameObject go)
    {
        UIManager.m_Instance.m_UIBuyTiLi.Open();
    }

    public void OnPilotBtn(GameObject go)
    {
        UIManager.m_Instance.m_UIPilot.Open();
    }

    public void SetPilotIcon()
    {
        int PilotID = linghangyuanInfo.GetPilotID();
        if (PilotID == -1)
        {
            PilotName.text = "";
            PilotIcon.spriteName = "heiying";
        }
        else
        {
            // Each LHY_Info entry holds a name and a sprite split by '|'; for example, "X|y" gives
            // the name X and the sprite y.
            string[] info = linghangyuanInfo.LHY_Info[PilotID].Split('|');
            PilotName.text = info[0];
            PilotIcon.spriteName = info[1];
        }
    }

    public void OnSummonBtn(GameObject go)
    {
        UIManager.m_Instance.m_UISummon.Open();
    }
    public void OnVIPBtn(GameObject go)
    {
        UIManager.m_Instance.m_UIBuyVIP.Open();
    }

    public void OnClickSkillEvt(GameObject go) {
        UIManager.m_Instance.m_UICarSkillInfo.OpenSkill();
    }

    public void IsHidden(bool b)
    {

        // HiddenObj's active state follows b. False hides it, slides the bottom, right and left
        // parts out and hides ESC; true reverses each step.
        UIManager.m_Instance.HiddenObj.SetActive(b);
        if (b == false)
        {
            UIManager.m_Instance.BomTransformMoveOut();
            UIManager.m_Instance.RightMoveOut();
            UIManager.m_Instance.LeftMoveOut();
            UIManager.m_Instance.ESC.SetActive(false);
        }
        else
        {
            UIManager.m_Instance.BomTransformMoveBack();
            UIManager.m_Instance.LeftMoveBack();
            UIManager.m_Instance.RightMoveBack();
            UIManager.m_Instance.ESC.SetActive(true);
        }
    }

    public void OnClickUpdateEvt(GameObject go) {
        UIManager.m_Instance.m_UICarAttUpdate.Open();
    }

    public void OnCarColorBtn(GameObject go)
    {
        UIManager.m_Instance.m_CarColorView.Open();
    }

    private void OnAchievementBtn(GameObject go)
    {
        UIManager.m_Instance.m_UIAchievement.Open();
    }
    private void OnDailyActivitiesBtn(GameObject go)
    {
        UIManager.m_Instance.m_UIDailyTasks.Open();
    }


    private void OnVipBtn(GameObject go)
    {
        UIManager.m_Instance.m_UIGoldMall.Open(3);
    }

    private void OnCollectionBtn(GameObject go)
    {
        UIManager.m_Instance.m_UICollection.Open();
    }

    private void OnOpenBuyGem(GameObject go)
    {
        // UIGoldMall.IsOpen is cleared before the mall opens; tab 2 is used for gems here and tab
        // 1, below, for gold.
        UIGoldMall.IsOpen = false;
        UIManager.m_Instance.m_UIGoldMall.Open(2);
    }
    private void OnOpenBuyGold(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        UIManager.m_Instance.m_UIGoldMall.Open(1);
    }
    private void OnDailySigninBtnBtn(GameObject go)
    {
        // Offline, only the notice opens and the menu stays as it is; online, the sign-in panel
        // opens and IsHidden(false) clears the menu parts around it.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.m_Instance.m_NONetwork.Open();
            return;
        }
        UIManager.m_Instance.m_UIDailySignin.Open();
        IsHidden(false);
    }

    private void OnRankingBtn(GameObject go)
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UIManager.m_Instance.m_NONetwork.Open();
            return;
        }
        UIManager.m_Instance.m_UIRanking.Open();
        IsHidden(false);
    }

    //购买体力成功
    public void BuyTL()
    {
        // All five slots are marked "YES" first, so the count read below already includes them.
        for (int i = 0; i < 5; i++)
        {
            Physicals.SetPhysicals(i, "YES");
        }


        int size = Physicals.GetPhysicalNumber();
        for (int i = 0; i < size; i++)
        {
            m_SpriteLifes[i].gameObject.SetActive(true);
        }

        // Resetting the reference time to now restarts the countdown; dt2 is reloaded so Update
        // sees the new value.
        string finishtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        Physicals.SetOffHeartTime(finishtime);
        dt2 = Physicals.GetOffHeartTime();
    }

    // Update is called once per frame
    void Update()
    {
        // A full count of 5 stops regeneration and clears the countdown label.
        if (Physicals.GetPhysicalNumber() == 5)
        {
            CountDownTime_lb.text= string.Empty;
            return;
        }
        string dt1 = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

        // The difference is treated as seconds, since the countdown below splits it by 60.
        int tmpTime = Physicals.TimeDifference(dt1, dt2);


        if (tmpTime >= Physicals.ReplyTime)
        {


            // Whole periods elapsed are added to the count, capped at 5. For example, ReplyTime
            // 300, count 2 and 700 elapsed give 2 + 2 = 4, and slots 0 to 3 are set.
            int value = Physicals.GetPhysicalNumber() + (tmpTime / Physicals.ReplyTime);
            if (value >= 5)
            {
                value = 5;
            }
            for (int i = 0; i < value; i++)
            {
                m_SpriteLifes[i].gameObject.SetActive(true);
                Physicals.SetPhysicals(i, "YES");
            }
            System.DateTime finishtime = System.DateTime.Now;
            System.DateTime dt = new System.DateTime(1970, 1, 1);
            System.TimeSpan currentSpan = System.DateTime.Now.Subtract(dt);
            double timestamp = currentSpan.TotalSeconds;
         
            System.DateTime stemp = new System.DateTime(1970, 1, 1);
            // The new reference is now minus the unused part of the period: 700 % 300 = 100, so
            // the next life comes after 200 more seconds.
            stemp = stemp.AddSeconds(timestamp - tmpTime % Physicals.ReplyTime);
            Physicals.SetOffHeartTime(stemp.ToString());
            if(Physicals.GetPhysicalNumber() == 5)
            {
                CountDownTime_lb.text = string.Empty;
            }
            // dt2 is reloaded from storage so the next frame measures from the new reference.
            dt2 = Physicals.GetOffHeartTime();
        }
        else
        {
            // Remaining time is shown as mm:ss; for example, ReplyTime 300 and 75 elapsed give
            // 225, shown as "03:45".
            int remaining = Physicals.ReplyTime - tmpTime;
            int minutes = remaining / 60;
            int seconds = remaining % 60;
            CountDownTime_lb.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }

    }

    public void SetTopHeroData() {
        m_LabelGold.text = Hero.Instance.m_gold.ToString();
        m_LabelTcry.text = Hero.Instance.m_tcystar.ToString();
        LV_lb.text = LVInfo.GetPlayerLv().ToString();

        // Levels are tested from the highest down, so each title covers a band: level 70 fails 99
        // and 80 and stops at 65. Below 2 the title is blank.
        if (LVInfo.GetPlayerLv() >= 99)
        {
            Call_lb.text = "极速传说";
        }
        else if (LVInfo.GetPlayerLv() >= 80)
        {
            Call_lb.text = "飙车神";
        }
        else if (LVInfo.GetPlayerLv() >= 65)
        {
            Call_lb.text = "超车王";
        }
        else if (LVInfo.GetPlayerLv() >= 50)
        {
            Call_lb.text = "追风者";
        }
        else if (LVInfo.GetPlayerLv() >= 35)
        {
            Call_lb.text = "车技达人";
        }
        else if (LVInfo.GetPlayerLv() >= 25)
        {
            Call_lb.text = "自由车手";
        }
        else if (LVInfo.GetPlayerLv() >= 15)
        {
            Call_lb.text = "街道玩家";
        }
        else if (LVInfo.GetPlayerLv() >= 10)
        {
            Call_lb.text = "驾车老手";
        }
        else if (LVInfo.GetPlayerLv() >= 5)
        {
            Call_lb.text = "马路杀手";
        }
        else if (LVInfo.GetPlayerLv() >= 2)
        {
            Call_lb.text = "新手上路";
        }
        else
        {
            Call_lb.text = string.Empty;
        }

        // The bar fills per 500 experience: 1250 gives 250 / 500 = 0.5.
        float levelExp = LVInfo.GetExperience() % 500;
        float expPerLevel = 500;
        ExperienceBar.fillAmount = levelExp / expPerLevel;

        for (int i = 0; i < m_SpriteLifes.Count; i++)
        {
            // Each sprite is shown only when its stored slot reads "YES".
            if (Physicals.GetPhysicals(i) == "YES")
            {
                m_SpriteLifes[i].gameObject.SetActive(true);
            }
            else
            {
                m_SpriteLifes[i].gameObject.SetActive(false);
            }
        }

    }
}
