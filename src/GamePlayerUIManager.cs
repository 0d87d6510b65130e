/*
 * Runs the race HUD built on NGUI widgets. Start wires the button callbacks. Each frame, Update
 * reads the static state on CarPlayer (GameState, GameStop, score, gold, combo and anger counters)
 * and refreshes labels, sprites, audio and the minimap. GameState runs from 0 (a three-second
 * count-in) to 1 (racing, with a time bar in GameModel 1), then 2 and 3, where ShowGameOverUI
 * settles the run once, sets GameState 4 and lets SetScore count up the final score. Button
 * handlers spend props, gems, gold or stamina kept in PropInfo, GoldInfo and Physicals. The static
 * uimanager field and GetInstance let other code reach this instance.
 */
using System.Globalization;
using UnityEngine;
using System;
public class GamePlayerUIManager : MonoBehaviour
{
    public UILabel GoldNumber_lb;
    /// <summary>
    /// Speed shown in km/h. ShowUI recomputes it from CarPlayer.speed plus CarMovespeed, times 3.6.
    /// </summary>
    int CarSpeed;
    public UILabel SpeedNumberUI;

    float UpdateUITime;
    /// <summary>
    /// Seconds since the last label refresh. ShowUI refreshes the text labels once this reaches
    /// 0.05 and then sets it back to zero, so labels change at most about twenty times a second.
    /// </summary>
    float ScoreUpdateTime;
    public UILabel MyScoreUI;
    //车移动的图像
    public UISprite CarUI;
    public UISprite NPCUI;
    /// <summary>
    /// Length of one minimap lap, in the same units as CarPlayer.MyScore; CarMoverMap wraps the
    /// score by it. Start is the only place that assigns it, and only in GameModel 1.
    /// </summary>
    public static float MapLength;

    /// <summary>
    /// Fill bar for the remaining run time. CarMoveMapTime sets it to the remaining fraction and
    /// sets the underlay CarMoveTimeUIditu to that fraction plus 0.1.
    /// </summary>
    public UISprite CarMoveTimeUI;
    public UISprite CarMoveTimeUIditu;

    //游戏结束的UI
    public GameObject GameOverUI;
    //开始游戏
    public UIButton StartGameBtn;
    //开始结束UI的界面
    public UILabel GoldNumberUI;
    public UILabel ScoreUI;
    public UILabel GrossScoreUI;

    //321go倒计时时间
    float Time321Go;
    //321go倒计时
    public UISprite[] lb_321go;
    //提示音音频
    public AudioSource PromptAudio;

    public UILabel Combo_lb;
    public UILabel TaskUI_lb;
    public UILabel TaskUI_lb1;
    public UILabel TaskUIYES;

    /// <summary>
    /// Index of the count-in step. It runs 0 to 3, goes up once per second in Update and indexes
    /// both lb_321go and Go321. Reaching 3 starts the race.
    /// </summary>
    int Go321ID;

    /// <summary>
    /// Live value of the random task's tracked counter. ShowTask rebuilds it from CarPlayer on each
    /// refresh.
    /// </summary>
    int CurrentTaskNumber;

    //暂停
    public UIButton Sotp_btn;
    //暂停背景图
    public UISprite SotpBJ;
    public UIButton Back_btn;
    public UIButton Continue_btn;
    public UIButton Restart_btn;
    //愤怒按钮
    public UIButton Anger_btn;
    //愤怒值升满的进度条
    public UISprite AngerValueUI;
    //所有的combo
    public UILabel AllCombos_lb;

    public UISprite TimeCountDownTimeUI;

    public TweenScale ComboBtnScale;

    //复活的UI
    public GameObject RebirthUI;
    //复活按钮
    public UIButton RebirthBtn;
    //复活时消费的类型
    public UISprite RebirthIcon;
    //复活关闭按钮
    public UIButton RebirthCloseBtn;
    //复活消费数量
    public UILabel RebirthNum;
    //Combo显示动画
    public TweenScale ComboScale;

    //Uimanager；
    public static GamePlayerUIManager uimanager;

   
    //游戏结算
    public GameObject ComboEffect;
    /// <summary>
    /// One reward label per entry of IsComboReward and CarPlayer.ComboRewardID. ShowComboID holds
    /// the index now shown, so CloseComboRewardText hides the right one.
    /// </summary>
    public UILabel[] ComboReward_lb;
    /// <summary>
    /// One flag per combo threshold, so each reward fires once. InitComboReward clears them all.
    /// </summary>
    public bool[] IsComboReward;
    public int ShowComboID;

    public GameObject VictoryUI;
    public GameObject[] StarsUI;
    public GameObject FailureUI;
    //失败的连击数
    public UILabel ComboUI;
    //失败的最大连击
    public UILabel MaxComboUI;
    //失败的历史最高分数
    public UILabel HistoryMaxScoreUI;
    //积分UI
    public GameObject ScoreUIObj;
    //积分间隔时间
    public float ScoreTime;
    public GameObject TaskTieXiao;
    //最大分数
    public static int Maxscore;

    //doubleplus
    public UISprite XNumber;

    /// <summary>
    /// Score multiplier applied in ShowGameOverUI. In GameModel 1, Start sets it to 1, 3, 4 or 5
    /// from the number of completed daily tasks; otherwise it stays 0.
    /// </summary>
    public float GameScoreMultiple;

    //重新开始
    public UIButton RestartBtn;
    //增加速度
    public UIButton AddSpeedBtn;
    //无敌火
    public UIButton GunBtn;
    //加速剩余的数量
    public UILabel AddSpeedNum;
    //无敌火剩余的数量
    public UILabel GunBtnNum;
    //道具加速的时间
    public float PropAddSpeedTime;
    //道具无敌火的时间
    public float PropGunTime;

    //显示收集的棋子
    public GameObject[] FigsObj;
    public GameObject FigRoot;
    //显示道具的图标的时间
    public float ShowFigTime;
    //显示的徽章
    public UILabel Medal_lb;
    //徽章的数量
    public static int MedalNumber;
    /// <summary>
    /// Start value for the final score count-up in SetScore. Start sets it to 1.
    /// </summary>
    int Minscore;
    int CurrentScore;

    //关卡模式的星级显示
    public UILabel Star1;
    public UILabel Star2;
    public UILabel Star3;
    //飞行员头像
    public UISprite PilotIcon;
    //购买金币界面
    public GamePlayerBuyGold m_UIGold;
    public GamePlayerBuyGold1 m_UIGold1;
    /// <summary>
    /// Count-in sounds indexed by Go321ID. The Go321 flag with the same index marks a step whose
    /// sound has already played, so each sound plays once.
    /// </summary>
    public AudioSource[] Go321AudioClip;
    public bool[] Go321;
    public AudioSource LV1AudioClip;
    public AudioSource LV2AudioClip;
    public AudioSource zidanAudioClip;
    public AudioSource zidanZCAudioClip;
    public AudioSource ScoreAudioClip;
    public AudioSource fangyuAudioClip;
    public AudioSource ComboAudioClip;

    /// <summary>
    /// Set once the low-time prompt has played for the first time. After that, CarMoveMapTime
    /// replays the prompt with a 0.4 second gap, timed by PlayMapTime.
    /// </summary>
    public bool OnePlayTime;
    public float PlayMapTime;

    /// <summary>
    /// Selects the background music: LV1AudioClip for 0, LV2AudioClip for 1. Start draws it with
    /// Random.Range(0, 2), whose upper bound is exclusive.
    /// </summary>
    public int audioLVID;
    public AudioSource AddSpeedAudioClip;
    public AudioSource AddSpeedAudioClip1;
    //经验条
    public TweenProgressSprite m_TweenProgressSprite;

    /// <summary>
    /// Update compares this with "1002" every frame. While it matches, the nickname and Maxscore
    /// upload coroutines start again on each frame.
    /// </summary>
    public static string MaxScoreResult;
    public EffrctRoot effectroot;

    /// <summary>
    /// Set when a prop purchase goes to the gold shop because gems are short. Start resets it to
    /// false.
    /// </summary>
    public static bool PropIsOpen;

    public UILoading m_UILoading;
    public UIBuyTiLi m_BuyTiLi;

    public AudioSource Buy_Aud;

    public ParticleSystem AngerEff;

    public Animation Anger_anim;

    // Use this for initialization
    void Start()
    {
        // Static fields keep their values across scene loads, so PropIsOpen, MedalNumber and
        // Maxscore are reset here on each load; otherwise they would carry the previous run's
        // values.
        PropIsOpen = false;

        OnePlayTime = false;
        
        MedalNumber = 0;
        Maxscore = 0;
        Minscore = 1;
        // Registers this instance for GetInstance. Any caller that runs before this line gets
        // whatever uimanager held before.
        uimanager = this;
        CurrentTaskNumber = 0;

        Go321ID = 0;
        Time321Go = 0;
        GameScoreMultiple = 0;
        // Shows the first count-in sprite; Update steps through lb_321go from here.
        lb_321go[0].gameObject.SetActive(true);
        UIEventListener.Get(StartGameBtn.gameObject).onClick = StartGame;

        UIEventListener.Get(Sotp_btn.gameObject).onClick = GameStop;
        UIEventListener.Get(Back_btn.gameObject).onClick = GameBackUI;
        UIEventListener.Get(Continue_btn.gameObject).onClick = GameContinue;

        UIEventListener.Get(Anger_btn.gameObject).onClick = OnClickAnger;

        audioLVID = UnityEngine.Random.Range(0, 2);

        // Only GameModel 1 wires the restart, prop and rebirth buttons and fills in the
        // collected-piece icons and prop counts. In other modes those buttons get no handler here.
        if (UIManager.GameModel == 1)
        {
            MapLength =2000;
            UIEventListener.Get(RestartBtn.gameObject).onClick = OnRestartBtn;
            UIEventListener.Get(Restart_btn.gameObject).onClick = OnRestartBtn;
            UIEventListener.Get(AddSpeedBtn.gameObject).onClick = OnAddSpeedBtn;
            UIEventListener.Get(GunBtn.gameObject).onClick = OnGunBtn;
            
            // There are four collectible pieces. Each icon is shown only when CollectionInfo
            // returns "YES" for its index.
            for (int i = 0; i < 4; i++)
            {
                if (CollectionInfo.GetFig(i)=="YES")
                    FigsObj[i].SetActive(true);
                else
                    FigsObj[i].SetActive(false);
            }
            // Prop id "2" is the speed boost and "0" is the invincible-fire gun, as in
            // OnAddSpeedBtn and OnGunBtn. Each button has a "Buy" child, shown when the count is
            // zero or less; it marks that the next click buys rather than uses.
            AddSpeedNum.text = "" + PropInfo.GetPropNum("2");

            GunBtnNum.text = "" + PropInfo.GetPropNum("0");
            if (PropInfo.GetPropNum("0") <= 0)
            {
                GunBtn.transform.Find("Buy").gameObject.SetActive(true);
            }
            else
            {
                GunBtn.transform.Find("Buy").gameObject.SetActive(false);
            }

            if (PropInfo.GetPropNum("2") <= 0)
            {
                AddSpeedBtn.transform.Find("Buy").gameObject.SetActive(true);
            }
            else
            {
                AddSpeedBtn.transform.Find("Buy").gameObject.SetActive(false);
            }
            //复活
            UIEventListener.Get(RebirthBtn.gameObject).onClick = OnRebirth;
            //关闭复活
            UIEventListener.Get(RebirthCloseBtn.gameObject).onClick = OnRebirthClose;
        }

        // Both durations come from a config string. The part before the first '|' is a comma list
        // indexed by the prop's level: for example, a first part of "3,4,5" at level 1 parses to
        // 4. InvariantCulture keeps '.' as the decimal point whatever the device locale.
        PropAddSpeedTime = float.Parse(PropInfo.PropUpdate[2].Split('|')[0].Split(',')[PropInfo.GetPropLv(2)], CultureInfo.InvariantCulture);
        PropGunTime = float.Parse(PropInfo.PropUpdate[0].Split('|')[0].Split(',')[PropInfo.GetPropLv(0)], CultureInfo.InvariantCulture);

        // Counts daily tasks in state 2, the completed state DailyTaskValue writes, to choose the
        // multiplier. 0 tasks gives 1 with the badge hidden; 1 gives x3, 2 gives x4 and 3 gives
        // x5.
        int DailyTasksNumber = 0;
        if (UIManager.GameModel == 1)
        {
            for (int i = 0; i < 3; i++)
            {
                if (DailyTasksInfo.GetIsDailyTask(i) == 2)
                {
                    DailyTasksNumber++;
                }
            }

            if (DailyTasksNumber == 0)
            {
                GameScoreMultiple = 1;
                XNumber.gameObject.SetActive(false);
            }
                
            else if (DailyTasksNumber == 1)
            {
                GameScoreMultiple = 3;
                XNumber.spriteName = "x3";
            }
            else if (DailyTasksNumber == 2)
            {
                GameScoreMultiple = 4;
                XNumber.spriteName = "x4";
            }
            else if (DailyTasksNumber == 3)
            {
                GameScoreMultiple = 5;
                XNumber.spriteName = "x5";
            }
        }
        
    }
    /// <summary>
    /// Unity calls this when the app is paused. Outside GameModel 3, a running race is paused
    /// through the same path as the pause button, so the pause panel is up when the player returns.
    /// </summary>
    void OnApplicationPause(bool flag)
    {
        //暂停
        if (flag)
        {
            if(UIManager.GameModel!=3)
            {
                if(CarPlayer.GameStop==false)
                {
                    GameStop(Sotp_btn.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// Losing focus is handled the same way as pausing. Regaining focus does nothing, so play
    /// resumes only through the Continue button.
    /// </summary>
    void OnApplicationFocus(bool flag)
    {
       
        if (flag == false)
        {
            //暂停游戏
            if (UIManager.GameModel != 3)
            {
                if(CarPlayer.GameStop==false)
                {
                    GameStop(Sotp_btn.gameObject);
                }
            }
        }
    }
    /// <summary>
    /// 机器人加速
    /// </summary>
    /// <param name="go"></param>
    /// 
    public void OnAddSpeedBtn(GameObject go)
    {
        // Props work only while racing (GameState 1). With stock left, a click uses one boost.
        // With none, a click spends 20 gems for 5 boosts without using one, or opens the gold shop
        // if gems are short.
        if (CarPlayer.GameState == 1)
        {
            if (PropInfo.GetPropNum("2") > 0)
            {
                // Ignored while a boost is already running or before the car is moving, so a tap
                // cannot stack boosts or waste one.
                if (!CarPlayer.IsAddSpeed && CarPlayer.InitCarPlayer().IsGo)
                {
                    // Sets up the boost: AddSpeedTime takes the level-based PropAddSpeedTime, then
                    // AddTime(2) and SetCarSpeedType(0, 2) are called. The stock is then reduced
                    // by one and the label and Buy marker are refreshed.
                    CarPlayer.IsPropAddSpeed = 1;
                    CarPlayer.AddSpeedTime = PropAddSpeedTime;
                    CarPlayer.IsAddSpeed = true;
                    CarPlayer.InitCarPlayer().AddTime(2);

                    if (SetupInfo.IsPlay)
                    {
                        GetInstance().AddSpeedAudioClip.Play();
                    }
                    

                    CarPlayer.SetCarSpeedType(0, 2);
                    PropInfo.SetPropNum("2", PropInfo.GetPropNum("2") - 1);
                    AddSpeedNum.text = "" + PropInfo.GetPropNum("2");
                    if (PropInfo.GetPropNum("2") <= 0)
                    {
                        go.transform.Find("Buy").gameObject.SetActive(true);
                    }
                    //添加至累计加速成就
                    AchievementInfo.SetAchievement("leijijiasu", AchievementInfo.GetAchievement("leijijiasu") + 1);
                   
                }
            }
            else
            {
                //钻石道具  加速 
                if (GoldInfo.GetGem() >= 20)
                {
                       // The Buy marker is hidden at once, because the count is now at least 5.
                       go.transform.Find("Buy").gameObject.SetActive(false);
                       GoldInfo.SetGem(GoldInfo.GetGem() - 20);
                       PropInfo.SetPropNum("2", PropInfo.GetPropNum("2") + 5);
                       AddSpeedNum.text = "" + PropInfo.GetPropNum("2");
                }
                else
                {
                    PropIsOpen = true;
                    m_UIGold.Open();
                }
            }
           
        }
    }

    /// <summary>
    /// 无敌火
    /// </summary>
    /// <param name="go"></param>
    public void OnGunBtn(GameObject go)
    {
        // Same flow as OnAddSpeedBtn, for prop "0". A click uses one gun when stock is left and no
        // gun is active; with no stock, 10 gems buy 5, or the gold shop opens if gems are short.
        if (CarPlayer.GameState == 1)
        {
            if (PropInfo.GetPropNum("0") > 0)
            {
                if (!CarPlayer.IsGun)
                {
                    CarPlayer.IsGun = true;

                    // MaxGunTime takes the level-based duration parsed in Start. GunObj is shown
                    // and GunAnimation.dir is set to 1 for the gun visual.
                    CarPlayer.MaxGunTime = PropGunTime;

                    CarPlayer.InitCarPlayer().GunObj.SetActive(true);
                    GunAnimation.dir = 1;

                    PropInfo.SetPropNum("0", PropInfo.GetPropNum("0") - 1);
                    GunBtnNum.text = "" + PropInfo.GetPropNum("0");
                    if (PropInfo.GetPropNum("0") <= 0)
                    {
                        go.transform.Find("Buy").gameObject.SetActive(true);
                    }

                    //添加至累计无敌火成就
                    AchievementInfo.SetAchievement("leijiqiang", AchievementInfo.GetAchievement("leijiqiang") + 1);
                }
            }
            else
            {
                if (GoldInfo.GetGem() >= 10)
                {
                    go.transform.Find("Buy").gameObject.SetActive(false);
                    GoldInfo.SetGem(GoldInfo.GetGem() - 10);
                    PropInfo.SetPropNum("0", PropInfo.GetPropNum("0") + 5);
                    GunBtnNum.text = "" + PropInfo.GetPropNum("0");
                }
                else
                {
                    PropIsOpen = true;
                    m_UIGold.Open();
                }
                
            }
        }
    }
    /// <summary>
    /// 重新开始
    /// </summary>
    /// <param name="go"></param>
    public void OnRestartBtn(GameObject go)
    {
            // A restart costs one stamina point. If the count is exactly 5 before spending, the
            // current local time is first stored through SetOffHeartTime. With no stamina left,
            // the stamina shop opens and nothing reloads.
            int physicalNumber = Physicals.GetPhysicalNumber();
            if (physicalNumber > 0)
            {
                if (physicalNumber == 5)
                {
                    string HeartTimeStr = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                    Physicals.SetOffHeartTime(HeartTimeStr);
                }
                Physicals.SetPhysicals(physicalNumber - 1, "NO");
                GameOverUI.SetActive(false);

                //重新开始游戏 加载场景
                GetInstance().m_UILoading.Open();
                // Sets the loading panel's Name to "GAMEPLAYER". GameBackUI and StartGame set the
                // same field to "UI".
                GetInstance().m_UILoading.Name = "GAMEPLAYER";
            }
            else
            {
                m_BuyTiLi.Open();
            }
    }

    /// <summary>
    /// Returns the instance that Start stored in uimanager.
    /// </summary>
    public static GamePlayerUIManager GetInstance()
    {
        return uimanager;
    }
    /// <summary>
    /// 初始化Combo奖励
    /// </summary>
    public void InitComboReward()
    {
        // Clears every threshold flag, so ShowComboReward can fire each reward again.
        for (int i = 0; i < IsComboReward.Length; i++)
        {
            IsComboReward[i] = false;
        }
    }
    /// <summary>
    /// 关闭连击遭
    /// </summary>
    public void CloseComboRewardText()
    {
        // Hides only the label at ShowComboID. It is called directly and by the 2-second Invoke.
        ComboReward_lb[ShowComboID].gameObject.SetActive(false);
    }
    /// <summary>
    /// 连击奖励
    /// </summary>
    public void ShowComboReward()
    {
        // A reward fires on the first call where ComboNumber is at or above ComboRewardID[i].
        // Example with thresholds 10 and 20: reaching 10 shows label 0; reaching 20 cancels its
        // timer, hides label 0 early and shows label 1 for 2 seconds.
        for (int i = 0; i < IsComboReward.Length; i++)
        {
            if (CarPlayer.ComboNumber >= CarPlayer.InitCarPlayer().ComboRewardID[i] && IsComboReward[i] == false)
            {
                //先关闭上一个还没关闭的连击奖励
                CancelInvoke("CloseComboRewardText");
                // The old timer is cancelled first so it cannot hide the new label before its 2
                // seconds are up.
                CloseComboRewardText();
                ComboReward_lb[i].gameObject.SetActive(true);
                IsComboReward[i] = true;
                ShowComboID = i;
                //调用关闭连击奖励
                Invoke("CloseComboRewardText", 2f);
            }
        }
    }

    /// <summary>
    /// Shows the combo count. If the pulse tween is idle, it starts a ping-pong scale between 1.1
    /// and 1.4, and ReductionComboScale stops it 0.801 seconds later. Calls during that window only
    /// update the number.
    /// </summary>
    public void SetComboScale()
    {
        Combo_lb.gameObject.SetActive(true);
        Combo_lb.text = "" + CarPlayer.ComboNumber;
        if (ComboScale.enabled == false)
        {
            ComboScale.enabled = true;
            ComboScale.from = new Vector3(1.1f, 1.1f, 1.1f);
            ComboScale.to = new Vector3(1.4f, 1.4f, 1.4f);
            ComboScale.style = UITweener.Style.PingPong;

            Invoke("ReductionComboScale", 0.801f);
        }
    }

    /// <summary>
    /// Combo还原
    /// </summary>
    public void ReductionComboScale()
    {
        // Stopping the tween leaves the label at whatever scale it had reached, so the scale is
        // set back to the 1.1 rest size.
        ComboScale.enabled = false;
        ComboScale.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
    }
    /// <summary>
    /// 打开复活的UI
    /// </summary>
    public void OpenRebirthUI()
    {
        // Offers rebirth while RebirthNumber is above 0: at 3 it shows 300 gold, at 2 it shows 10
        // diamonds, at 1 it shows 20 diamonds. GameStop freezes the race and the counter is
        // reduced here, so OnRebirth sees 2, 1 or 0. With no rebirths left, a running race moves
        // to GameState 2.
        if (CarPlayer.InitCarPlayer().RebirthNumber > 0)
        {
            // While the panel is open, further calls neither show it again nor reduce the counter.
            if (RebirthUI.activeSelf == false)
            {
                if (CarPlayer.InitCarPlayer().RebirthNumber == 3)
                {
                    RebirthIcon.spriteName = "gold";
                    RebirthNum.text = "" + 300;
                }
                else if (CarPlayer.InitCarPlayer().RebirthNumber == 2)
                {
                    RebirthIcon.spriteName = "Diamonds";
                    RebirthNum.text = "" + 10;
                }
                else if (CarPlayer.InitCarPlayer().RebirthNumber == 1)
                {
                    RebirthIcon.spriteName = "Diamonds";
                    RebirthNum.text = "" + 20;
                }
                CarPlayer.GameStop = true;
                RebirthUI.SetActive(true);
                CarPlayer.InitCarPlayer().RebirthNumber--;
            }
        }
        else
        {
            if (CarPlayer.GameState == 1)
            {
                CarPlayer.GameState = 2;
            }
        }
    }
    //关闭复活的UI
    void OnRebirthClose(GameObject go)
    {
        // Declining ends the race. GameState 2 with GameStop cleared lets Update go on into the
        // end-of-race states.
        RebirthUI.SetActive(false);
        CarPlayer.GameState = 2;
        CarPlayer.GameStop = false;
    }
    //复活按钮
    void OnRebirth(GameObject go)
    {
        // The cost uses the counter OpenRebirthUI has already reduced: 2 is the first offer (300
        // gold), 1 the second (10 gems), 0 the third (20 gems). Any other value leaves the cost at
        // 0.
        int cost = 0;
        if (CarPlayer.InitCarPlayer().RebirthNumber == 1)
        {
            cost = 10;
        }
        else if (CarPlayer.InitCarPlayer().RebirthNumber == 0)
        {
            cost = 20;
        }
        else if (CarPlayer.InitCarPlayer().RebirthNumber == 2)
        {
            cost = 300;
        }

        // Only the first offer is paid in gold; the others use gems. If the player cannot pay, the
        // matching shop opens and the rebirth panel stays open.
        if (CarPlayer.InitCarPlayer().RebirthNumber == 2)
        {
            if (GoldInfo.GetGold() >= cost)
            {
                // Rebirth refills time with Max_Tiem for the current hero. m_currentID starts at
                // 1, hence the -1; for example, hero 2 reads Max_Tiem[1].
                int KaID = Hero.Instance.m_currentID - 1;
                float m_time = CarPlayer.InitCarPlayer().Max_Tiem[KaID];

                CarPlayer.InitCarPlayer().AddTime(m_time);
                CarPlayer.InitCarPlayer().CarAddTimeEffect.gameObject.SetActive(true);
                CarPlayer.InitCarPlayer().CarAddTimeEffect.Play();
                if (SetupInfo.IsPlay == true)
                {
                    // The pickup sound comes from a scene object named "daoju", and plays only if
                    // that object exists and has an AudioSource.
                    GameObject dj = GameObject.Find("daoju");
                    if (dj != null)
                    {
                        AudioSource dj_Aud = dj.GetComponent<AudioSource>();
                        if (dj_Aud != null)
                        {
                            dj_Aud.Play();
                        }
                    }
                }
                // The currency is taken only after the time is added and the race has resumed.
                RebirthUI.SetActive(false);
                CarPlayer.GameStop = false;
                GoldInfo.SetGold(GoldInfo.GetGold() - cost);
            }
            else
            {
                m_UIGold1.Open();
            }
        }
        else
        {
            if (GoldInfo.GetGem() >= cost)
            {
                int KaId = Hero.Instance.m_currentID - 1;
                float m_time = CarPlayer.InitCarPlayer().Max_Tiem[KaId];

                CarPlayer.InitCarPlayer().AddTime(m_time);
                CarPlayer.InitCarPlayer().CarAddTimeEffect.gameObject.SetActive(true);
                CarPlayer.InitCarPlayer().CarAddTimeEffect.Play();
                if (SetupInfo.IsPlay == true)
                {
                    GameObject dj = GameObject.Find("daoju");
                    if (dj != null)
                    {
                        AudioSource dj_Aud = dj.GetComponent<AudioSource>();
                        if (dj_Aud != null)
                        {
                            dj_Aud.Play();
                        }
                    }
                }
                RebirthUI.SetActive(false);
                CarPlayer.GameStop = false;
                GoldInfo.SetGem(GoldInfo.GetGem() - cost);
            }
            else
            {
                m_UIGold.Open();
            }
        }

         
    }
    /// <summary>
    /// Removes every object tagged MonsterCar within 300 units along z, ahead of or behind the
    /// player. It then spawns the anger reward gold, empties the anger meter and calls AddTime(3).
    /// ShowUI shows this button only when the meter is full.
    /// </summary>
    void OnClickAnger(GameObject go)
    {
        GameObject[] Cars;
        Cars = GameObject.FindGameObjectsWithTag("MonsterCar");

        for (int i = 0; i < Cars.Length; i++)
        {
            // Distance is measured on z only, so any car in range is removed whatever its x
            // position.
            if (Mathf.Abs(CarPlayer.InitCarPlayer().transform.position.z - Cars[i].transform.position.z) <= 300f)
            {
                Destroy(Cars[i]);
            }
        }

        CreatePropManager.GetInstance().CreateAngerValueGold();
        CarPlayer.AngerValue = 0;
        CarPlayer.InitCarPlayer().AddTime(3);

        AngerEff.gameObject.SetActive(true);
        Anger_anim.Play();
        AngerEff.Play();
                
        
    }
    /// <summary>
    /// Hides the last count-in sprite (index 3). Update schedules this one second after the
    /// count-in ends.
    /// </summary>
    void EnabledGoUI()
    {
        lb_321go[3].gameObject.SetActive(false);
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    /// <param name="go"></param>
    void GameStop(GameObject go)
    {
        // Pausing stops the car loop sound, the effects, the gun sound and whichever music track
        // audioLVID chose. Setting CarPlayer.GameStop also makes Update return early.
        CarPlayer.InitCarPlayer().FD_Aud.Stop();
        SotpBJ.gameObject.SetActive(true);
        effectroot.Close();
        CarPlayer.GameStop = true;
        GetInstance().fangyuAudioClip.Stop();
        if (audioLVID == 0)
            LV1AudioClip.Stop();
        else
            LV2AudioClip.Stop();
    }
    /// <summary>
    /// 返回界面
    /// </summary>
    /// <param name="go"></param>
    void GameBackUI(GameObject go)
    {
        // Gives the loading panel the name "UI", the same target StartGame uses, after setting
        // TuiTuBackType to 0.
        UIManager.TuiTuBackType = 0;
        GetInstance().m_UILoading.Open();
        GetInstance().m_UILoading.Name = "UI";
    }

    /// <summary>
    /// 继续游戏
    /// </summary>
    /// <param name="go"></param>
    
    void GameContinue(GameObject go)
    {
        // Resumes what GameStop stopped. The gun sound restarts only while the gun is active, and
        // the music only when SetupInfo.IsPlay1 allows it. IsDown is also cleared.
        CarPlayer.InitCarPlayer().FD_Aud.Play();
        SotpBJ.gameObject.SetActive(false);
        effectroot.Open();
        CarPlayer.IsDown = false;
        CarPlayer.GameStop = false;
        if (CarPlayer.IsGun == true)
        {
            GetInstance().fangyuAudioClip.Play();
        }
        if (SetupInfo.IsPlay1)
        {
            if (audioLVID == 0)
                LV1AudioClip.Play();
            else
                LV2AudioClip.Play();
        }

    }
    void Update()
    {
        // Runs before the pause checks, so it also fires while paused. As long as MaxScoreResult
        // stays "1002", both coroutines start again each frame.
        if (MaxScoreResult == "1002")
        {
            string shuchu = UserNameInfo.GetName();
            StartCoroutine(HttpManager.GetInstance().Create_nick(shuchu));

            StartCoroutine(HttpManager.GetInstance().Upload_score("" + Maxscore));
        }

        // While xinshouStop or GameStop is set, nothing below runs: no count-in timers, HUD
        // refresh or end-of-race handling.
        if (CarPlayer.xinshouStop == true)
            return;

        if (CarPlayer.GameStop==true)
        {
            return;
        }


        // Count-in. The music is kept playing, Time321Go counts one second per step, and Go321ID
        // moves 0→1→2→3. At 3 the race starts at speed 13 with a 2-second boost; the last sprite
        // shows and EnabledGoUI hides it a second later.
        if (CarPlayer.GameState == 0)
        {
            if (SetupInfo.IsPlay1)
            {
                if (audioLVID == 0)
                {
                    if (!LV1AudioClip.isPlaying)
                    {
                        LV1AudioClip.Play();
                    }
                }
                else
                {
                    if (!LV2AudioClip.isPlaying)
                    {
                        LV2AudioClip.Play();
                    }
                }
                
            }
            Time321Go += Time.deltaTime;
            if (Time321Go >= 1f)
            {
                Time321Go = 0;

                Go321ID++;


                if (Go321ID == 3)
                {
                    CarPlayer.GameState = 1;
                    CarPlayer.speed = 13;
                    lb_321go[Go321ID].gameObject.SetActive(true);
                    lb_321go[Go321ID - 1].gameObject.SetActive(false);
                    Invoke("EnabledGoUI", 1);

                    CarPlayer.IsAddSpeed = true;
                    CarPlayer.AddSpeedTime = 2;
                    CarPlayer.SetCarSpeedType(0, 2);
                }
                else
                {
                    lb_321go[Go321ID - 1].gameObject.SetActive(false);
                    lb_321go[Go321ID].gameObject.SetActive(true);
                }
            }
            // Plays each step's sound once. If sound is off, the flag stays false and the check
            // repeats each frame. On the frame Go321ID reaches 3, the last sound plays after
            // GameState has already become 1.
            if (Go321[Go321ID] == false)
            {
                if (SetupInfo.IsPlay == true)
                {
                    Go321AudioClip[Go321ID].Play();
                    Go321[Go321ID] = true;
                }
            }
            ShowUI();
        }
        else if (CarPlayer.GameState == 1)
        {
            // While racing, updates the HUD and minimap marker, and in GameModel 1 the time bar.
            ShowUI();
            CarMoverMap();
            if (UIManager.GameModel == 1)
            {
                CarMoveMapTime();
            }
        }
        else if (CarPlayer.GameState == 2)
        {
            // GameState 2 silences the bullet sound and the low-time prompt and hides the
            // countdown warning. OnePlayTime is set, so the prompt is not treated as a first play
            // again.
            ShowUI();
            GetInstance().zidanAudioClip.Stop();
            if (PromptAudio.isPlaying)
            {
                PromptAudio.Stop();
                PlayMapTime = 0;
                OnePlayTime = true;
            }
            if (TimeCountDownTimeUI.gameObject.activeSelf)
            {
                TimeCountDownTimeUI.gameObject.SetActive(false);
            }
            
        }
        else if (CarPlayer.GameState == 3)
        {
            // Settlement. ShowGameOverUI moves GameState to 4 when it runs its one-time tally.
            ShowUI();
            ShowGameOverUI();
            
            effectroot.Close();
        }
        else if (CarPlayer.GameState == 4)
        {
            // After settlement, schedules SetScore 0.2 seconds ahead on every frame while the
            // score panel is up. Many calls are therefore pending at once, and each one adds a
            // frame's deltaTime.
            if (CarPlayer.InitCarPlayer().GameModel == 0)
            {
                if (ScoreUIObj.activeSelf == true)
                {
                    Invoke("SetScore", 0.2f);
                }
            }
        }

    }
    void SetScore()
    {

        // Each call adds one frame's deltaTime to ScoreTime, which drives Lerp; Lerp clamps at 1.
        // With Minscore 1 and Maxscore 54900, ScoreTime 0.5 shows 27450, and from 1 onward it
        // shows the full 54900.
        ScoreTime += Time.deltaTime;

        CurrentScore = (int)Mathf.Lerp(Minscore, Maxscore, ScoreTime);

        GrossScoreUI.text = "" + CurrentScore;
    }
    /// <summary>
    /// 开始游戏321GO
    /// </summary>
    void StartGame321GO()
    {

    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    void StartGame(GameObject target)
    {
        GameOverUI.SetActive(false);
        GetInstance().m_UILoading.Open();
        GetInstance().m_UILoading.Name = "UI";
    }
    /// <summary>
    /// Settles the three daily tasks at the end of a run, checking only tasks in state 1.
    /// Single-run types compare this run's value and reset stored progress to 0 on a miss. The
    /// "leiji" types and "shoujijinbi" add this run to stored progress and save the sum on a miss.
    /// Meeting the goal sets state 2.
    /// </summary>
    public static void DailyTaskValue()
    {
        for (int i = 0; i < 3; i++)
        {

            // The goal is the third '|' field of the task definition. Definitions for slot i are
            // at RandomTaskID + i*10, so RandomTaskID 3 reads entries 3, 13 and 23.
            int DailyTaskMaxValue = int.Parse(DailyTasksInfo.DailyTask_str[DailyTasksInfo.RandomTaskID + i * 10].Split('|')[2]);
            if (DailyTasksInfo.GetIsDailyTask(i) == 1)
            {
                if (DailyTasksInfo.TaskType[i] == "jinbi")
                {
                    // Gold counts after the SpecialSkill_Gold multiplier, truncated to an int.
                    int value = (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold);
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, 0);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "mishu")
                {
                    int value = CarPlayer.MyScore;
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, 0);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "MaxCombo")
                {
                    int value = CarPlayer.MaxComboNumber;
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, 0);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "AllCombo")
                {
                    int value = CarPlayer.AllComboNumber;
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, 0);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "jihuiNPCcar")
                {
                    int value = CarPlayer.HitNumber;
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, 0);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "fenshu")
                {
                    int value = Maxscore;
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, 0);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "NOPZ")
                {
                    // NOPZ has no threshold: it is met only by a run with zero crashes.
                    int value = CarPlayer.CarCrashNumber;
                    if (value == 0)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, 0);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "shoujijinbi")
                {
                    int value = (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold) + DailyTasksInfo.GetDailyTaskProgress(i);
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, value);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "leijimishu")
                {
                    // Example: stored progress 300, this run's MyScore 500 and a goal of 1000 give
                    // 800. That is below the goal, so 800 is saved and the task stays in state 1.
                    int value = CarPlayer.MyScore + DailyTasksInfo.GetDailyTaskProgress(i);
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, value);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "leijiCombo")
                {
                    int value = CarPlayer.AllComboNumber + DailyTasksInfo.GetDailyTaskProgress(i);
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, value);
                    }
                }
                else if (DailyTasksInfo.TaskType[i] == "leijijihuiNPCcar")
                {
                    int value = CarPlayer.HitNumber + DailyTasksInfo.GetDailyTaskProgress(i);
                    if (value >= DailyTaskMaxValue)
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 2);
                    }
                    else
                    {
                        DailyTasksInfo.SetIsDailyTask(i, 1);
                        DailyTasksInfo.SetDailyTaskProgress(i, value);
                    }
                }
                 
            }
        }
    }
    /// <summary>
    /// 显示游戏结束界面
    /// </summary>
    void ShowGameOverUI()
    {

        // GameOver 1 is the signal to settle. The block ends by setting GameOver to 2 and
        // GameState to 4, so the tally, gold award and uploads happen once per run. Only
        // CarPlayer's GameModel 0 is settled here.
        if (CarPlayer.GameOver == 1)
        {
            if (CarPlayer.InitCarPlayer().GameModel == 0)
            {
                int PilotID = linghangyuanInfo.GetPilotID();
                if (audioLVID == 0)
                {
                    if (LV1AudioClip.isPlaying)
                    {
                        LV1AudioClip.Stop();
                    }
                }
                else
                {
                    if (LV2AudioClip.isPlaying)
                    {
                        LV2AudioClip.Stop();
                    }
                }

                if (SetupInfo.IsPlay1)
                {
                    if (!ScoreAudioClip.isPlaying)
                        ScoreAudioClip.Play();
                }

                // PilotID -1 means no pilot is chosen and shows the "heiying" icon. Otherwise the
                // sprite name is the second '|' field of that pilot's LHY_Info entry.
                if (PilotID == -1)
                {
                    PilotID = 0;
                    PilotIcon.spriteName = "heiying";
                }
                else
                {
                    string[] s = linghangyuanInfo.LHY_Info[PilotID].Split('|');
                    PilotIcon.spriteName = s[1];
                }
                
                GameOverUI.SetActive(true);

                //最终获得金币
                GoldNumberUI.text = "" + (CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold);

                //飞行员的技能
                int JN_jindubi = (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().PilotSX[4]);
                //累加之前的金币+获得的金币
                int AllGold = GoldInfo.GetGold() + (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold) + JN_jindubi;
                // Awarded gold is the skill-scaled pickup total plus a pilot bonus of GoldNumber
                // times PilotSX[4], each truncated. The label above shows only the skill-scaled
                // part.
                GoldInfo.SetGold(AllGold);
                //最终获得分数

                ScoreUI.text = "" + CarPlayer.MyScore;
                //最大连击数
                MaxComboUI.text = "" + CarPlayer.AllComboNumber;
                //连击
                ComboUI.text = "" + CarPlayer.MaxComboNumber;

                //--------------------------------------
                //收集金币数量*10
                int CollectGoldValue = (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold * 10);
                //最大分数
                int MaxScoreValue = CarPlayer. MyScore;
                //连击总分数
                int AllComboValue = CarPlayer.AllComboNumber*2 * CarPlayer.MaxComboNumber;
                //眩晕对方积分
                int HitValue = CarPlayer.HitNumber * 100;

                // Score example: 50 gold at SpecialSkill_Gold 1.2 gives 600; MyScore is 1000;
                // AllComboNumber 10 with MaxComboNumber 4 gives 80; ZFNumber 2 gives 120. The sum,
                // 1800, times 10 is 18000. With multiplier 3 and RandomRW_Score 0, Maxscore is
                // 54000 plus the pilot bonus from PilotSX[3].
                int ZFNumberValue = CarPlayer.ZFNumber * 60;

                //游戏中的总分数
                int YouxiPoints = (CollectGoldValue + MaxScoreValue + AllComboValue+ZFNumberValue )* 10;

                //飞行员技能
                int JiNengpoints = (int)(YouxiPoints * (CarPlayer.InitCarPlayer().PilotSX[3] / 100));
                //积分最终分数=游戏中的总分数*翻倍系数+飞行员技能+随机
                Maxscore = (int)(YouxiPoints * GameScoreMultiple) + JiNengpoints +CarPlayer.InitCarPlayer().RandomRW_Score;
               
                Debug.Log("Maxscore == "+Maxscore);
                //添加金币到累计金币成就
                AchievementInfo.SetAchievement("leijijinbi", AchievementInfo.GetAchievement("leijijinbi") + (int)(CarPlayer.GoldNumber * CarPlayer.InitCarPlayer().SpecialSkill_Gold));
                //添加秘书到累计积分的成就
                AchievementInfo.SetAchievement("leijimishu", AchievementInfo.GetAchievement("leijimishu") + CarPlayer.MyScore);
                //添加到最大连击数成就
                AchievementInfo.SetAchievement("leijicombo", AchievementInfo.GetAchievement("leijicombo") + CarPlayer.AllComboNumber);
                //添加到累计击昏对方成就
                AchievementInfo.SetAchievement("leijijihuiche", AchievementInfo.GetAchievement("leijijihuiche") + CarPlayer.HitNumber);
                //----------------------------------------------
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    // The score upload is tried only when some network is reachable.
                    StartCoroutine(HttpManager.GetInstance().Upload_score("" + Maxscore));
                }

                // CurrentScore here is still the last count-up value (0 on a first run). SetScore
                // then counts it up from Minscore during GameState 4.
                GrossScoreUI.text = "" + CurrentScore;
                CarPlayer.GameOver = 2;
                CarPlayer.GameState = 4;

                //历史最高分数
                if (PlayerPrefs.HasKey("MaxScore") == false)
                {
                    // On first play, the key is seeded with this run's score, so the comparison
                    // below changes nothing. Either way, the stored best is at least this score
                    // afterwards.
                    PlayerPrefs.SetInt("MaxScore", Maxscore);
                }
                int MaxScoreValue1 = PlayerPrefs.GetInt("MaxScore");

                if (Maxscore > MaxScoreValue1)
                {
                    PlayerPrefs.SetInt("MaxScore", Maxscore);
                }
                MaxScoreValue1 = PlayerPrefs.GetInt("MaxScore");
                //失败结算界面
                HistoryMaxScoreUI.text = "" + MaxScoreValue1;

                // Adds the experience from this run to the stored total; each 500 points is one
                // level. Example: stored 1200 plus a gain of 700 gives RunRun 1900, s1 = (700 +
                // 1200 % 500) / 500 = 1, fill 1900 % 500 / 500 = 0.8 and level 1900 / 500 + 1 = 4.
                int RunRun = LVInfo.GetExperience() + LVInfo.GetRunRunModel(CarPlayer.MyScore);
                int s1 = (LVInfo.GetRunRunModel(CarPlayer.MyScore) + LVInfo.GetExperience() % 500) / 500;

                Debug.Log("xunhuan == " + s1);

                float jp = (RunRun % 500) / 500f;

                // The progress tween gets s1 + 1 passes and ends at the fractional fill jp.
                m_TweenProgressSprite.nums = s1 + 1;
                m_TweenProgressSprite.flow = jp;

                LVInfo.SetExperience(RunRun);
                //更新玩家等级
                LVInfo.SetPlayerLv(RunRun / 500 + 1);
                // Daily tasks are settled only after Maxscore is final, because the "fenshu" type
                // reads it.
                DailyTaskValue();
                m_TweenProgressSprite.label.text = "" + LVInfo.GetPlayerLv();
                
            }
        }
    }


    /// <summary>
    /// 战车移动的时间
    /// </summary>
    void CarMoveMapTime()
    {
        //当前时间百分比
        float currentTime = (CarPlayer.SurplusMoveMapTime / CarPlayer.MaxMoveMapTime);

        // At or below 20% remaining time, the warning shows and the prompt sound plays. The first
        // time, it plays as soon as it is not already playing; after that, it replays 0.4 seconds
        // after each finish. Example: 6 of 40 seconds left is 0.15, so the warning starts.
        if (currentTime <= 0.2f)
        {
            if (SetupInfo.IsPlay == true)
            {
                if (OnePlayTime == false)
                {
                    if (PromptAudio.isPlaying == false)
                    {
                        PromptAudio.Play();
                        OnePlayTime = true;
                    }
                }
                else
                {
                    if (PromptAudio.isPlaying == false)
                    {
                        PlayMapTime += Time.deltaTime;

                        if (PlayMapTime >= 0.4f)
                        {
                            if (SetupInfo.IsPlay == true)
                            {
                                PromptAudio.Play();
                                PlayMapTime = 0;
                            }
                        }
                    }
                }
            }

            if (TimeCountDownTimeUI.gameObject.activeSelf == false)
            {
                TimeCountDownTimeUI.gameObject.SetActive(true);
            }
        }
        else
        {
            // Above 20%, the prompt stops and OnePlayTime is set, so a later drop under 20% uses
            // the gap timing instead of an immediate first play.
            if (PromptAudio.isPlaying)
            {
                PromptAudio.Stop();
                PlayMapTime = 0;
                OnePlayTime = true;
            }

            if (TimeCountDownTimeUI.gameObject.activeSelf)
            {
                TimeCountDownTimeUI.gameObject.SetActive(false);
            }
        }
        // The underlay is set 0.1 above the bar; for example, 0.35 when 0.25 of the time remains.
        CarMoveTimeUI.fillAmount = currentTime;
        CarMoveTimeUIditu.fillAmount = currentTime+0.1f;
    }
    /// <summary>
    /// 显示星数任务
    /// </summary>
    /// <param name="s1"></param>
    /// <param name="s2"></param>
    /// <param name="s3"></param>
    public void ShowStarTask(int s1, int s2, int s3)
    {
        // Labels the three star goals for the level's task type. ExceedAI and NOPZ make star 1
        // "完成关卡" and show s2 and s3 in seconds. Time and NOMaxCombo show all three in seconds, and
        // the count-based types show bare numbers. An unlisted type leaves the labels unchanged.
        if (TuiTuOver.TaskType == "ExceedAI")
        {
            Star1.text = "1星:完成关卡";
            Star2.text = "2星:" + s2 + " S";
            Star3.text = "3星:" + s3 + " S";
        }
        else if (TuiTuOver.TaskType == "NOPZ")
        {
            Star1.text = "1星:完成关卡";
            Star2.text = "2星:" + s2 + " S";
            Star3.text = "3星:" + s3 + " S";
        }
        else if (TuiTuOver.TaskType == "jinbi")
        {
            Star1.text = "1星:" + s1 ;
            Star2.text = "2星:" + s2 ;
            Star3.text = "3星:" + s3 ;
        }
        else if (TuiTuOver.TaskType == "AllCombo")
        {
            Star1.text = "1星:" + s1;
            Star2.text = "2星:" + s2;
            Star3.text = "3星:" + s3 ;
        }else if (TuiTuOver.TaskType == "MaxCombo")
        {
            Star1.text = "1星:" + s1;
            Star2.text = "2星:" + s2;
            Star3.text = "3星:" + s3 ;
        }
            else if (TuiTuOver.TaskType == "PZNumber")
        {
            Star1.text = "1星:" + s1;
            Star2.text = "2星:" + s2;
            Star3.text = "3星:" + s3 ;
        }else if (TuiTuOver.TaskType == "GunPZNumber")
        {
            Star1.text = "1星:" + s1;
            Star2.text = "2星:" + s2;
            Star3.text = "3星:" + s3 ;
        }else if (TuiTuOver.TaskType == "Time")
        {
            Star1.text = "1星:" + s1 + " S";
            Star2.text = "2星:" + s2 + " S";
            Star3.text = "3星:" + s3 + " S";
        }
        else if (TuiTuOver.TaskType == "NOAllCombo")
        {
            Star1.text = "1星:" + s1;
            Star2.text = "2星:" + s2;
            Star3.text = "3星:" + s3;
        }else if (TuiTuOver.TaskType == "NOGoldNumber")
        {
            Star1.text = "1星:" + s1;
            Star2.text = "2星:" + s2;
            Star3.text = "3星:" + s3;
        }else if (TuiTuOver.TaskType =="NOMaxCombo")
        {
            Star1.text = "1星:" + s1 + " S";
            Star2.text = "2星:" + s2 + " S";
            Star3.text = "3星:" + s3 + " S";
        }
    }
    /// <summary>
    /// 显示任务
    /// </summary>
    void ShowTask()
    {
        // GameModel 1 tracks the single random task chosen in RandomTask. Once that task is marked
        // done, this returns early, so the HUD keeps the last progress shown.
        if (UIManager.GameModel == 1)
        {
            if (RandomTask.IsRandomTask)
            {
                return;
            }
            // Maps the task type to its live counter: "MaxCobmo" reads AllComboNumber and "Cobmo"
            // reads MaxComboNumber. An unknown type keeps the previous CurrentTaskNumber.
            if (RandomTask.TaskType[RandomTask.RandomPropID] == "jinbi")
            {
                CurrentTaskNumber = CarPlayer.GoldNumber;
            }
            else if (RandomTask.TaskType[RandomTask.RandomPropID] == "gongli")
            {
                CurrentTaskNumber = CarPlayer.MyScore;
            }
            else if (RandomTask.TaskType[RandomTask.RandomPropID] == "MaxCobmo")
            {
                CurrentTaskNumber = CarPlayer.AllComboNumber;
            }
            else if (RandomTask.TaskType[RandomTask.RandomPropID] == "Cobmo")
            {
                CurrentTaskNumber = CarPlayer.MaxComboNumber;
            }
            else if (RandomTask.TaskType[RandomTask.RandomPropID] == "jihuai")
            {
                CurrentTaskNumber = CarPlayer.HitNumber;
            }

            // Wraps "current/goal" in the NGUI colour markup [ffc000]...[-].
            string str = string.Format("[ffc000]{0}/{1}[-]", CurrentTaskNumber.ToString(), RandomTask.MaxNumber[RandomTask.RandomPropID].ToString());

            TaskUI_lb.text = RandomTask.Tasks[RandomTask.RandomPropID];
            TaskUI_lb1.text = str;
            // When the goal is reached, the task text is replaced by the completion marks, the
            // task is locked as done and RandomRW_Score is set to 10000; ShowGameOverUI adds that
            // to Maxscore.
            if (CurrentTaskNumber >= RandomTask.MaxNumber[RandomTask.RandomPropID])
            {
                TaskUI_lb.gameObject.SetActive(false);
                if (TaskTieXiao.activeSelf == false)
                {
                    TaskTieXiao.SetActive(true);
                }
                TaskUIYES.gameObject.SetActive(true);
                RandomTask.IsRandomTask = true;
                CarPlayer.InitCarPlayer().RandomRW_Score = 10000;
            }
        }
        else if (UIManager.GameModel == 2)
        {
            // GameModel 2 shows the level target. Time-based types show tuituTime to two decimals;
            // the others show "current/BestResults".
            TaskUI_lb.text = UILevelView.MapTarget;
            if (TuiTuOver.TaskType == "ExceedAI")
            {

                string s = CarPlayer.InitCarPlayer().tuituTime.ToString("f2");
                TaskUI_lb1.text = "" + s + " S";
            }
            else if (TuiTuOver.TaskType == "NOPZ")
            {

                string s = CarPlayer.InitCarPlayer().tuituTime.ToString("f2");
                TaskUI_lb1.text = "" + s + " S";
            }
            else if (TuiTuOver.TaskType == "jinbi")
            {

                TaskUI_lb1.text = "" + CarPlayer.GoldNumber + "/" + TuiTuOver.BestResults;
            }
            else if (TuiTuOver.TaskType == "AllCombo")
            {
                TaskUI_lb1.text = "" + CarPlayer.AllComboNumber + "/" + TuiTuOver.BestResults;
            }
            else if (TuiTuOver.TaskType == "MaxCombo")
            {
                TaskUI_lb1.text = "" + CarPlayer.MaxComboNumber + "/" + TuiTuOver.BestResults;
            }
            else if (TuiTuOver.TaskType == "PZNumber")
            {
                TaskUI_lb1.text = "" + CarPlayer.CarCrashNumber + "/" + TuiTuOver.BestResults;
            }
            else if (TuiTuOver.TaskType == "GunPZNumber")
            {
                TaskUI_lb1.text = "" + CarPlayer.HitNumber + "/" + TuiTuOver.BestResults;
            }
            else if (TuiTuOver.TaskType == "Time")
            {
                string s = CarPlayer.InitCarPlayer().tuituTime.ToString("f2");
                TaskUI_lb1.text = "" + s + " S";
            }
            else if (TuiTuOver.TaskType == "NOAllCombo")
            {
                TaskUI_lb1.text = "" + CarPlayer.AllComboNumber + "/" + TuiTuOver.BestResults;
            }
            else if (TuiTuOver.TaskType == "NOGoldNumber")
            {
                TaskUI_lb1.text = "" + CarPlayer.GoldNumber + "/" + TuiTuOver.BestResults;
            }
            else if (TuiTuOver.TaskType == "NOMaxCombo")
            {
                TaskUI_lb1.text = "" + CarPlayer.MaxComboNumber + "/" + TuiTuOver.BestResults;
            }
        }
    }

    /// <summary>
    /// 战车在地图上移动
    /// </summary>
    void CarMoverMap()
    {
        // The marker's x runs from 0 to 800 across one MapLength and then wraps. With MapLength
        // 2000 and MyScore 4500: 4500 % 2000 = 500, 500 / 2000 = 0.25, so x = 200.
        if (UIManager.GameModel == 1)
        {
            CarUI.transform.localPosition = new Vector3(((CarPlayer.MyScore % MapLength) / MapLength) * 800f, 0, 0);
        }
        else if (UIManager.GameModel == 2)
        {
            CarUI.transform.localPosition = new Vector3(((CarPlayer.MyScore % MapLength) / MapLength) * 800f, 0, 0);
            // The NPC marker is shown only in ExceedAI levels and is placed from NPCAI.NPC_Z in
            // the same way.
            if (TuiTuOver.TaskType == "ExceedAI")
            {
                NPCUI.gameObject.SetActive(true);
                NPCUI.transform.localPosition = new Vector3(((NPCAI.NPC_Z % MapLength) / MapLength) * 800f, 0, 0);
            }
            else
            {
                NPCUI.gameObject.SetActive(false);
            }
        }
    }
    void ShowUI()
    {
        if (UIManager.GameModel == 1)
        {
            // The collected-piece panel hides itself after 3 seconds on screen. ShowFigTime is
            // reset to 0 when the panel hides.
            if (FigRoot.activeSelf)
            {
                ShowFigTime += Time.deltaTime;
                if (ShowFigTime >= 3)
                {
                    FigRoot.SetActive(false);
                    ShowFigTime = 0;
                }
            }
            Medal_lb.text = "" + MedalNumber;
        }
            ScoreUpdateTime += Time.deltaTime;

            // AngerValue runs from 0 to 100. At 100 the bar is full, and the anger button and
            // effects appear.
            AngerValueUI.fillAmount = CarPlayer.AngerValue / 100f;

            // Either invincibility flag hides the anger button, even with a full meter, but leaves
            // ComboEffect and the button pulse as they were.
            if (CarPlayer.IsInvincible == true || CarPlayer.IsInvincible1)
            {
                if (Anger_btn.gameObject.activeSelf)
                {
                    Anger_btn.gameObject.SetActive(false);
                }
            }
            else
            {
                if (AngerValueUI.fillAmount >= 1)
                {
                    if (ComboEffect.activeSelf == false)
                    {
                        ComboEffect.SetActive(true);
                    }
                    // The pulse tween is set up once, when it is first enabled; nothing in this
                    // class turns it off again.
                    if (ComboBtnScale.enabled == false)
                    {
                        ComboBtnScale.from = new Vector3(1.3f, 1.3f, 1.3f);
                        ComboBtnScale.to = new Vector3(1.6f, 1.6f, 1.6f);
                        ComboBtnScale.style = UITweener.Style.PingPong;
                        ComboBtnScale.enabled = true;
                    }

                    if (Anger_btn.gameObject.activeSelf == false)
                    {
                        Anger_btn.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (ComboEffect.activeSelf)
                    {
                        ComboEffect.SetActive(false);
                    }

                    if (Anger_btn.gameObject.activeSelf == true)
                    {
                        Anger_btn.gameObject.SetActive(false);
                    }
                }
            }
            //更新UI时间
            if (ScoreUpdateTime >= 0.05f)
            {
                AllCombos_lb.text = "AllCombo:" + CarPlayer.AllComboNumber;

                // Task progress refreshes on the same 0.05 second cycle as the labels.
                ShowTask();

                GoldNumber_lb.text = "" + CarPlayer.GoldNumber;

                MyScoreUI.text = "" + CarPlayer.MyScore;


                // Hides the combo counter once the combo drops below 1; SetComboScale shows it
                // again.
                if (CarPlayer.ComboNumber < 1)
                {
                    Combo_lb.gameObject.SetActive(false);
                }
                // Multiplies by 3.6, the m/s to km/h factor: speed 13 plus CarMovespeed 7 shows
                // "72KM/H".
                CarSpeed = (int)((CarPlayer.speed + CarPlayer.CarMovespeed) * 3.6f);
                SpeedNumberUI.text = "" + CarSpeed + "KM/H";

                ScoreUpdateTime = 0;
            }
    }
}
