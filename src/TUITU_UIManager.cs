/*
 * Runs the push-through stage HUD and its end-of-stage screens: it wires the back, restart, shop
 * and prop buttons, and spends or buys the protect ("1") and speed ("2") props during play. Each
 * frame, Update steps the star reveal and watches CarPlayer.GameOver. When it is 1 in model 1,
 * Update shows the victory or failure panel once, pays out gold, achievements and experience, then
 * sets GameOver to 2 so the block does not run again. The shop buttons open the loading screen to
 * "UI" with a UIManager.TuiTuBackType code (0 back, 1-4 shop targets), which tells the menu scene
 * where to go. Restart spends one stamina point and reloads "TUITU".
 */
using System.Globalization;
using UnityEngine;

public class TUITU_UIManager : MonoBehaviour
{
    public  UIButton VictoryBackBtn;
    public  UIButton FailureBackBtn;
    public  GameObject VictoryUI;
    public  GameObject[] StarsUI;
    public  GameObject FailureUI;
    public   UILabel  MapName;
    public   UILabel  MapTarget;
    public   UILabel Results;
    public GameObject[] Reward;
    public  UIButton VictoryRestartBtn;
    public   UIButton FailureRestartBtn;
    public   UIButton GZBtn;
    public   UIButton BuyCarBtn;
    public   UIButton BuyPropGZBtn;
    public   UIButton ZBGZBtn;
    /// <summary>
    /// Statics set elsewhere and cleared in Start. IsNew picks the first-clear reward layout, and
    /// SC3x marks the three-star reward in slot 3.
    /// </summary>
    public static  bool IsNew=false;
    private float StarsTime=0;
    private int StarsNumber=0;
    /// <summary>
    /// -1 idle, 0 initial 0.25 s pause, 1 revealing stars, 2 finished. Update sets it to 0 on
    /// victory.
    /// </summary>
    private int ShowStarsState=-1;

    public UIButton AddSpeedBtn;
    public   UIButton ProtectBtn;
    public   UILabel AddSpeedNum;
    public   UILabel ProtectNum;

    /// <summary>
    /// Durations read from the prop upgrade table in Start and handed to CarPlayer when the prop is
    /// used.
    /// </summary>
    public  float PropProtectTime=0;
    public  float PropAddSpeedTime=0;
    public  UIButton StopRestartBtn;
    public static  bool  SC3x=false;
    public TweenProgressSprite m_TweenProgressSprite;
    void Start () {
        UIEventListener.Get(VictoryBackBtn.gameObject).onClick=OnBack;
        UIEventListener.Get(FailureBackBtn.gameObject).onClick=OnBack;
        UIEventListener.Get(VictoryRestartBtn.gameObject).onClick=OnRestartBtn;
        UIEventListener.Get(FailureRestartBtn.gameObject).onClick=OnRestartBtn;
        UIEventListener.Get(StopRestartBtn.gameObject).onClick = OnRestartBtn;
        UIEventListener.Get(AddSpeedBtn.gameObject).onClick=OnAddSpeedBtn;
        UIEventListener.Get(ProtectBtn.gameObject).onClick=OnProtectBtn;

        UIEventListener.Get(GZBtn.gameObject).onClick = OnGZBtn;
        UIEventListener.Get(BuyCarBtn.gameObject).onClick = OnBuyCarBtn;
        UIEventListener.Get(BuyPropGZBtn.gameObject).onClick = OnBuyPropGZBtn;
        UIEventListener.Get(ZBGZBtn.gameObject).onClick = OnZBGZBtn;

         // The statics outlive the scene, so they are cleared here for each new run.
         StarsNumber = 0;
         ShowStarsState = -1;
        TUITU_UIManager.IsNew = false;
        TUITU_UIManager.SC3x = false;

        AddSpeedNum.text=""+PropInfo.GetPropNum("2");
        ProtectNum.text=""+PropInfo.GetPropNum("1");
        // The "Buy" child marks a button that will buy more instead of using a prop. It shows when
        // the stock is zero or less.
        if (PropInfo.GetPropNum("2") <= 0)
        {
            AddSpeedBtn.transform.Find("Buy").gameObject.SetActive(true);
        }
        else
        {
            AddSpeedBtn.transform.Find("Buy").gameObject.SetActive(false);
        }

        if (PropInfo.GetPropNum("1") <= 0)
        {
            ProtectBtn.transform.Find("Buy").gameObject.SetActive(true);
        }
        else
        {
            ProtectBtn.transform.Find("Buy").gameObject.SetActive(false);
        }

        // The first '|' group of the table row holds one comma-separated value per upgrade level.
        // The prop's level picks the value, parsed with the invariant culture so '.' is always the
        // decimal point.
        PropProtectTime=float.Parse(PropInfo.PropUpdate[1].Split('|')[0].Split(',')[PropInfo.GetPropLv(1)], CultureInfo.InvariantCulture);
        PropAddSpeedTime = float.Parse(PropInfo.PropUpdate[2].Split('|')[0].Split(',')[PropInfo.GetPropLv(2)], CultureInfo.InvariantCulture);
    }
    /// <summary>
    /// Each shop button opens the loading screen back to the "UI" scene and leaves a TuiTuBackType
    /// code for it. Car purchase is 2.
    /// </summary>
    public  void OnBuyCarBtn(GameObject go)
    {
        GamePlayerUIManager.GetInstance().m_UILoading.Open();
        GamePlayerUIManager.GetInstance().m_UILoading.Name="UI";
        UIManager.TuiTuBackType=2;
    }
    public void OnBuyPropGZBtn(GameObject go)
    {
        GamePlayerUIManager.GetInstance().m_UILoading.Open();
        GamePlayerUIManager.GetInstance().m_UILoading.Name="UI";
        UIManager.TuiTuBackType=3;
    }
    public void OnZBGZBtn(GameObject go)
    {
        GamePlayerUIManager.GetInstance().m_UILoading.Open();
        GamePlayerUIManager.GetInstance().m_UILoading.Name="UI";
        UIManager.TuiTuBackType=4;
    }
    public  void OnGZBtn(GameObject go)
    {
        GamePlayerUIManager.GetInstance().m_UILoading.Open();
        UIManager.TuiTuBackType=1;
        GamePlayerUIManager.GetInstance().m_UILoading.Name="UI";
    }
    public void OnProtectBtn(GameObject go)
    {
        // Only acts while GameState is 1. With stock it uses a protect, and without stock it tries
        // to buy more with gems.
        if(CarPlayer.GameState==1)
        {
            if (PropInfo.GetPropNum("1") > 0)
            {
                if (CarPlayer.IsInvincible1 == false)
                {
                    // In tutorial model 3 the press is ignored unless the tutorial is at step 7,
                    // which the press then closes before the protect is used.
                    if (UIManager.GameModel == 3)
                    {
                        if (CarPlayer.xinshouID != 7)
                            return;
                        else
                        {
                            CarPlayer.xinshouStop = false;
                            XinShou_UIManager.InitXINSHOU().XinShou7.SetActive(false);
                            GamePlayerUIManager.GetInstance().effectroot.Open();
                        }
                    }
                    // The protect is not used again while IsInvincible1 is already true, so
                    // presses during a protect cost nothing.
                    CarPlayer.IsInvincible1 = true;
                    CarPlayer.MaxInvincibleTime1 = PropProtectTime;
                    CarPlayer.InitCarPlayer().InvincibleEffect.SetActive(true);
                    // Stock drops by one, the label is refreshed, and the cumulative protect
                    // achievement goes up by one.
                    PropInfo.SetPropNum("1", PropInfo.GetPropNum("1") - 1);
                    ProtectNum.text = "" + PropInfo.GetPropNum("1");
                    if (PropInfo.GetPropNum("1") <= 0)
                    {
                        go.transform.Find("Buy").gameObject.SetActive(true);
                    }
                    AchievementInfo.SetAchievement("leijibaohu", AchievementInfo.GetAchievement("leijibaohu") + 1);
                }
            }
            else
            {
                // Buying costs 15 gems for 8 protects. If the player has fewer gems, the gold
                // panel opens instead, with PropIsOpen flagged.
                if (GoldInfo.GetGem() >= 15)
                {
                    GoldInfo.SetGem(GoldInfo.GetGem() - 15);
                    PropInfo.SetPropNum("1", PropInfo.GetPropNum("1") + 8);
                    ProtectNum.text = "" + PropInfo.GetPropNum("1");
                    go.transform.Find("Buy").gameObject.SetActive(false);
                }
                else
                {
                    GamePlayerUIManager.PropIsOpen = true;
                    GamePlayerUIManager.GetInstance().m_UIGold.Open();
                }
            }
        }
    }
    public  void  OnAddSpeedBtn(GameObject go)
    {
        if(CarPlayer.GameState==1)
        {
            if (PropInfo.GetPropNum("2") > 0)
            {
                // Speed is used only when no boost is active and the car has started (IsGo).
                // Tutorial model 3 also needs step 8.
                if (CarPlayer.IsAddSpeed == false && CarPlayer.InitCarPlayer().IsGo)
                {

                    if (UIManager.GameModel == 3)
                    {
                        if (CarPlayer.xinshouID != 8)
                            return;
                        else
                        {
                            CarPlayer.xinshouStop = false;
                            XinShou_UIManager.InitXINSHOU().XinShou8.SetActive(false);
                            GamePlayerUIManager.GetInstance().effectroot.Open();
                        }
                    }
                    CarPlayer.IsPropAddSpeed = 1;
                    CarPlayer.AddSpeedTime = PropAddSpeedTime;
                    CarPlayer.IsAddSpeed = true;
                    CarPlayer.InitCarPlayer().AddTime(2.0f);
                    if (SetupInfo.IsPlay)
                    {
                        GamePlayerUIManager.GetInstance().AddSpeedAudioClip.Play();
                    }
                    CarPlayer.SetCarSpeedType(0, 2);
                    PropInfo.SetPropNum("2", PropInfo.GetPropNum("2") - 1);
                    AddSpeedNum.text = "" + PropInfo.GetPropNum("2");
                    if (PropInfo.GetPropNum("2") <= 0)
                    {
                        go.transform.Find("Buy").gameObject.SetActive(true);
                    }
                    AchievementInfo.SetAchievement("leijijiasu", AchievementInfo.GetAchievement("leijijiasu") + 1);
                }

            }
            else
            {
                // Buying costs 20 gems for 5 speed props, otherwise the gold panel opens.
                if (GoldInfo.GetGem() >= 20)
                {
                    GoldInfo.SetGem(GoldInfo.GetGem() - 20);
                    PropInfo.SetPropNum("2", PropInfo.GetPropNum("2") + 5);
                    AddSpeedNum.text = "" + PropInfo.GetPropNum("2");
                    go.transform.Find("Buy").gameObject.SetActive(false);
                }
                else
                {
                    GamePlayerUIManager.PropIsOpen = true;
                    GamePlayerUIManager.GetInstance().m_UIGold.Open();
                }
            }
        }
    }
    public   void OnRestartBtn(GameObject go)
    {
        // Restart costs one stamina point. With none left, the buy-stamina panel opens instead.
        int number= Physicals.GetPhysicalNumber();
        if(number>0)
        {
            // Only when the count is exactly 5 before spending is the current time stored as the
            // regeneration start.
            if(number==5)
            {
                string times = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Physicals.SetOffHeartTime( times);
            }
            Physicals.SetPhysicals(number-1,"NO");
            VictoryUI.SetActive(false);
            GamePlayerUIManager.GetInstance().m_UILoading.Open();
            GamePlayerUIManager.GetInstance().m_UILoading.Name="TUITU";
        }
        else
        {
            GamePlayerUIManager.GetInstance().m_BuyTiLi.Open();
        }
    }
	/// <summary>
	/// Back uses TuiTuBackType 0, a plain return to the menu.
	/// </summary>
	void OnBack(GameObject go)
    {
        VictoryUI.SetActive(false);
        GamePlayerUIManager.GetInstance().m_UILoading.Open();
        UIManager.TuiTuBackType=0;
        GamePlayerUIManager.GetInstance().m_UILoading.Name="UI";
    }
    /// <summary>
    /// Called every frame. It waits 0.25 s, then turns on StarsUI[0], [1], and so on, one every
    /// 0.25 s, until CarPlayer.Stars_Number stars show. For example, 3 stars finish about 1 s after
    /// victory. StarsUI needs at least that many entries.
    /// </summary>
    void  SetStarsNumber()
    {
        if(ShowStarsState==0)
        {
             StarsTime+=Time.deltaTime;
            if (StarsTime > 0.25f)
            {
                StarsTime=0;
                ShowStarsState = 1;
            }
        }
        else if(ShowStarsState==1)
        {
            if (StarsNumber < CarPlayer.Stars_Number)
            {
                StarsTime+=Time.deltaTime;
                if (StarsTime > 0.25f)
                {
                    StarsUI[StarsNumber].SetActive(true);
                    StarsNumber += 1;
                    StarsTime = 0;
                }

            }
            else
            {
                ShowStarsState = 2;
            }
        }
    }
	void Update () {
        SetStarsNumber();
        // GameOver 1 means the stage just ended, and the mode check keeps this to model 1.
        // Victory_and_Failure is 1 for a win and 2 for a loss.
        if (CarPlayer.GameOver == 1 && CarPlayer.InitCarPlayer().GameModel == 1)
        {
            GamePlayerUIManager.GetInstance().effectroot.Close();
            GamePlayerUIManager.GetInstance().zidanAudioClip.Stop();
            if (CarPlayer.Victory_and_Failure == 1)
            {
                if (GamePlayerUIManager.GetInstance().audioLVID == 0)
                {
                    if (GamePlayerUIManager.GetInstance().LV1AudioClip.isPlaying)
                    {
                        GamePlayerUIManager.GetInstance().LV1AudioClip.Stop();
                    }
                }
                else
                {
                    if (GamePlayerUIManager.GetInstance().LV2AudioClip.isPlaying)
                    {
                        GamePlayerUIManager.GetInstance().LV2AudioClip.Stop();
                    }
                }
                if (SetupInfo.IsPlay1)
                {
                    if (!GamePlayerUIManager.GetInstance().ScoreAudioClip.isPlaying)
                    {
                        GamePlayerUIManager.GetInstance().ScoreAudioClip.Play();
                    }
                }
                VictoryUI.SetActive(true);
                MapName.text = UILevelView.MapName;
                MapTarget.text = UILevelView.MapTarget;
                // The result text depends on the task type. The two timed tasks show tuituTime to
                // two decimals, "Time" shows the best result alone, and any other type shows it
                // against TuiTuOver.BestResults.
                if (TuiTuOver.TaskType == "ExceedAI")
                {
                    string times=CarPlayer.InitCarPlayer().tuituTime.ToString("f2");
                    Results.text="第一名,用时"+times+" S";
                }
                else  if (TuiTuOver.TaskType == "NOPZ")
                {
                    string times=CarPlayer.InitCarPlayer().tuituTime.ToString("f2");
                    Results.text="好棒啊！没有碰到车通关"+times+" S";
                }
                else   if (TuiTuOver.TaskType == "Time")
                {
                    Results.text = "" + CarPlayer.PlayBestResults+"";
                }
                else
                {
                    Results.text = "" + CarPlayer.PlayBestResults + "/"+TuiTuOver.BestResults+"";
                }
                ShowStarsState = 0;
                // The gold earned is GoldNumber times the car's gold skill multiplier, truncated
                // to int. For example, 37 × 1.2 = 44.4 gives 44, and the same amount goes to the
                // cumulative gold achievement.
                int myGold = GoldInfo.GetGold() + (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold);
                GoldInfo.SetGold(myGold);
                AchievementInfo.SetAchievement("leijijinbi", AchievementInfo.GetAchievement("leijijinbi") + (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold));
                AchievementInfo.SetAchievement("leijimishu", AchievementInfo.GetAchievement("leijimishu") + CarPlayer.MyScore);
                AchievementInfo.SetAchievement("leijicombo", AchievementInfo.GetAchievement("leijicombo") + CarPlayer.AllComboNumber);
                AchievementInfo.SetAchievement("leijijihuiche", AchievementInfo.GetAchievement("leijijihuiche") + CarPlayer.HitNumber);
                // First clear: reward slots 0 to RewardNumber-1 show with their claimed mark
                // hidden, and slot 3 shows only for a three-star reward. Icon code "1" is gold and
                // "2" is diamonds.
                if (IsNew)
                {
                    for (int i = 0; i < UILevelView.RewardNumber; i++)
                    {
                        Reward[i].gameObject.SetActive(true);
                        Reward[i].transform.Find("RewardExplain").GetComponent<UILabel>().text = UILevelView.RewardValue[i];
                        Reward[i].transform.Find("yilingqu").gameObject.SetActive(false);
                        if (UILevelView.RewardIconName[i] == "1")
                        {
                            Reward[i].GetComponent<UISprite>().spriteName = "gold";
                        }
                        else   if (UILevelView.RewardIconName[i] == "2")
                        {
                            Reward[i].GetComponent<UISprite>().spriteName = "Diamonds";
                        }
                    }
                    if (SC3x == true)
                    {
                        Reward[3].gameObject.SetActive(true);
                        Reward[3].transform.Find("RewardExplain").GetComponent<UILabel>().text =""+ UILevelView.RewardStarNum3;
                        Reward[3].transform.Find("yilingqu").gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Repeat clear: the listed rewards show as already claimed, slot 3 shows
                    // claimed unless SC3x, and slot 2 is then overwritten with the repeat reward
                    // amount.
                    for (int i = 0; i < UILevelView.RewardNumber; i++)
                    {
                        Reward[i].gameObject.SetActive(true);
                        Reward[i].transform.Find("RewardExplain").GetComponent<UILabel>().text = UILevelView.RewardValue[i];
                        Reward[i].transform.Find("yilingqu").gameObject.SetActive(true);

                        if (UILevelView.RewardIconName[i] == "1")
                        {
                            Reward[i].GetComponent<UISprite>().spriteName = "gold";
                        }
                        else if (UILevelView.RewardIconName[i] == "2")
                        {
                            Reward[i].GetComponent<UISprite>().spriteName = "Diamonds";
                        }
                    }

                    Reward[3].gameObject.SetActive(true);
                    Reward[3].transform.Find("RewardExplain").GetComponent<UILabel>().text = "" + UILevelView.RewardStarNum3;
                    if (TUITU_UIManager.SC3x == true)
                    {
                        Reward[3].transform.Find("yilingqu").gameObject.SetActive(false);
                    }
                    else
                    {
                        Reward[3].transform.Find("yilingqu").gameObject.SetActive(true);
                    }
                    Reward[2].gameObject.SetActive(true);
                    Reward[2].transform.Find("RewardExplain").GetComponent<UILabel>().text = "" + UILevelView.RepeatRewardNum;
                }
                // Each level takes 500 experience. The gain comes from the score and the current
                // big and small checkpoint.
                int gained = LVInfo.GetLevelModel(CarPlayer.MyScore, SetCheckpointInit1.Big_Checkpoint_ID, SetCheckpointInit1.Small_Checkpoint_ID);
                int myExperience = LVInfo.GetExperience() + gained;
                LVInfo.SetExperience(myExperience);
                // Counts the 500 boundaries the gain crosses. For example, 480 old plus 50 gained
                // gives 530: (50 + 480 % 500) / 500 = 1 crossing, overflow 30 / 500 = 0.06, the
                // bar plays 2 passes, and the level becomes 530 / 500 + 1 = 2.
                int xunhuan = ((gained + ((myExperience - gained) % 500)) / 500);
                Debug.Log("xunhuan == " + xunhuan);
                float overflow = (myExperience % 500) / 500.0f;
                m_TweenProgressSprite.nums = xunhuan + 1;
                m_TweenProgressSprite.flow = overflow;
                LVInfo.SetExperience(myExperience);
                LVInfo.SetPlayerLv(myExperience / 500 + 1);
                GamePlayerUIManager.DailyTaskValue();
                m_TweenProgressSprite.label.text = "" + LVInfo.GetPlayerLv();
            }
            else if (CarPlayer.Victory_and_Failure == 2)
            {
                FailureUI.SetActive(true);
                GamePlayerUIManager.DailyTaskValue();
                if (GamePlayerUIManager.GetInstance().audioLVID == 0)
                {
                    if (GamePlayerUIManager.GetInstance().LV1AudioClip.isPlaying)
                    {
                        GamePlayerUIManager.GetInstance().LV1AudioClip.Stop();
                    }
                }
                else
                {
                    if (GamePlayerUIManager.GetInstance().LV2AudioClip.isPlaying)
                    {
                        GamePlayerUIManager.GetInstance().LV2AudioClip.Stop();
                    }
                }
            }
            // Moving GameOver to 2 stops this block from running again next frame. GameState 4
            // also makes the prop buttons ignore presses.
            CarPlayer.GameOver = 2;
            CarPlayer.GameState = 4;
        }
	}
}
