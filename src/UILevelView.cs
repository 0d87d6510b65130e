/*
 * Drives the stage-select screen. Open builds fifty stage buttons from
 * GuanKaInfo.GuanKaDescription and saved progress. SelectGK copies a clicked stage's data into
 * static fields and shared checkpoint IDs, and DescriptionInfo draws the goal and rewards from
 * those statics. OnStart spends energy and opens the loading view. The selection lives in the
 * static Big_Checkpoint_ID and Small_Checkpoint_ID on both SetCheckpointInit1 and UIManager, which
 * OnStart, the star buttons and the progress checks all read. Awake must run before Open, because
 * it allocates the two-slot reward arrays that SelectGK fills.
 */
using UnityEngine;

public class UILevelView : MonoBehaviour {

    public UILabel TargetExplain;

    public UILabel[] RewardExplain;

    public UISprite[] RewardIocn;

    public UILabel LevelName;

    public UIButton StartBtn;

    public UILabel StarsNumber;

    /// <summary>
    /// Needs at least fifty slots, indexed group*10+stage; Open fills empty slots from children of
    /// RootBtn.
    /// </summary>
    public UIButton[] LevelBtn;

    public int LevelID;

    /// <summary>
    /// Stays -1 from Awake until SelectGK picks a playable stage and sets it to 1; OnStart's normal
    /// path does nothing while it is -1.
    /// </summary>
    public int Small_Checkpoint_ID;



    /// <summary>
    /// Written only by LevelInfo; static, so it stays set after this view is disabled.
    /// </summary>
    public static string MapName;

    /// <summary>
    /// Static copy of the last goal text passed to DescriptionInfo.
    /// </summary>
    public static string MapTarget;


    /// <summary>
    /// Open parses this as 1 or 2; any other value leaves the reward arrays holding the previous
    /// stage's data.
    /// </summary>
    public static int RewardNumber;

    /// <summary>
    /// Two slots allocated in Awake; DescriptionInfo compares each entry with the codes "1" and
    /// "2".
    /// </summary>
    public static string[] RewardIconName;

    public static string[] RewardValue;


    public GameObject RootBtn;

    public GameObject RepeatReward;

    public static int RepeatRewardNum;

    public GameObject RewardStar3;

    public static int RewardStarNum3;

    public GameObject ScrollView;

    /// <summary>
    /// Its clipOffset always moves opposite to ScrollView's x, so the clipped area stays over the
    /// same screen region: x = -2100 pairs with offset 2100.
    /// </summary>
    public UIPanel ScrollViewUIPanel;

    public UIButton LeftBtn;

    public UIButton RightBtn;

    public UIButton btn1;

    public UIButton btn2;

    public UIButton btn3;


    void Awake()
    {
        // Zeroes the shared selection, so until a stage is chosen the star buttons read and write
        // the key "0_0".
        SetCheckpointInit1.Big_Checkpoint_ID = 0;
        SetCheckpointInit1.Small_Checkpoint_ID = 0;
        UIEventListener.Get(StartBtn.gameObject).onClick = OnStart;
        // -1 marks "no stage selected"; see OnStart.
        Small_Checkpoint_ID = -1;


        RewardIconName = new string[2];
        RewardValue = new string[2];

        // Sums stars over the five groups of ten stages; the 150 ceiling is fifty stages times
        // three stars.
        int StarsNumb = GuanKaInfo.GetAllStars(1) +
                        GuanKaInfo.GetAllStars(2) +
                        GuanKaInfo.GetAllStars(3) +
                        GuanKaInfo.GetAllStars(4) +
                        GuanKaInfo.GetAllStars(5);
        StarsNumber.text = "" + StarsNumb + "/150";

        UIEventListener.Get(LeftBtn.gameObject).onClick = OnLeftBtn;
        UIEventListener.Get(RightBtn.gameObject).onClick = OnRightBtn;
        UIEventListener.Get(btn1.gameObject).onClick = On1;
        UIEventListener.Get(btn2.gameObject).onClick = On2;
        UIEventListener.Get(btn3.gameObject).onClick = On3;
    }
    public void OnLeftBtn(GameObject go)
    {
        // Pages one 1050-unit screen left and clamps at x = 0. From x = -2100 it moves to -1050,
        // and the clip offset drops from 2100 to 1050. From x = -500 it snaps to 0.
        if (ScrollView.transform.localPosition.x + 1050 >= 0)
        {
            ScrollView.transform.localPosition = new Vector3(0, ScrollView.transform.localPosition.y, ScrollView.transform.localPosition.z);
            ScrollViewUIPanel.clipOffset = new Vector2(0, 0);
        }
        else
        {
            ScrollView.transform.localPosition = ScrollView.transform.localPosition + new Vector3(1050, 0, 0);
            ScrollViewUIPanel.clipOffset = ScrollViewUIPanel.clipOffset - new Vector2(1050, 0);
        }
    }
    public void OnRightBtn(GameObject go)
    {
        // Mirrors OnLeftBtn but clamps at x = -16593. From x = -16000, another 1050 would pass the
        // limit, so it snaps to -16593 with offset 16593.
        if (ScrollView.transform.localPosition.x - 1050 <= -16593)
        {
            ScrollView.transform.localPosition = new Vector3(-16593, ScrollView.transform.localPosition.y, ScrollView.transform.localPosition.z);
            ScrollViewUIPanel.clipOffset = new Vector2(16593, 0);
        }
        else
        {
            ScrollView.transform.localPosition = ScrollView.transform.localPosition - new Vector3(1050, 0, 0);
            ScrollViewUIPanel.clipOffset = ScrollViewUIPanel.clipOffset + new Vector2(1050, 0);
        }
    }

    /// <summary>
    /// Unlike Awake and Open, the counter here shows the passed value, not a summed total.
    /// </summary>
    public void LevelInfo(string name, int starsnumber, int id)
    {
        LevelName.text = name;
        MapName = name;
        StarsNumber.text = "" + starsnumber + "/150";
        LevelID = id;
    }

    public void On1(GameObject go)
    {
        // Test button: stores one star under the key "group_stage", e.g. "2_3" for group 2, stage
        // 3. On2 and On3 do the same with two and three stars.
        GuanKaInfo.SetStarsNumber(""+SetCheckpointInit1.Big_Checkpoint_ID+"_"+SetCheckpointInit1.Small_Checkpoint_ID,1);
        // If the group's stored progress equals 10, the next group unlocks only when the group is
        // 1 to 4 and holds at least 27 of its 30 stars. Otherwise the group's progress is set to
        // the stage after the selected one.
        if (GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID) == 10)
        {
            if (SetCheckpointInit1.Big_Checkpoint_ID < 5 && GuanKaInfo.GetAllStars(SetCheckpointInit1.Big_Checkpoint_ID) >= 27)
            {
                GuanKaInfo.SetGuankaMaxSchedule(SetCheckpointInit1.Big_Checkpoint_ID + 1);
            }
        }
        else
        {
            GuanKaInfo.SetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID, SetCheckpointInit1.Small_Checkpoint_ID + 1);
        }


        // Stage number from the shared IDs: group 2, stage 3 gives (2-1)*10+3 = 13. A result of 0
        // or less is stored as 1, so Open's index GetGuankaNum()-1 never goes below 0.
        int guanka = (UIManager.Big_Checkpoint_ID - 1) * 10 + UIManager.Small_Checkpoint_ID;
        if (guanka <= 0)
        {
            GuanKaInfo.SetGuankaNum(1);
        }
        else
        {
            GuanKaInfo.SetGuankaNum(guanka);
        }

    }
    public void On2(GameObject go)
    {
        GuanKaInfo.SetStarsNumber(""+SetCheckpointInit1.Big_Checkpoint_ID+"_"+SetCheckpointInit1.Small_Checkpoint_ID,2);
        if (GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID) == 10)
        {
            if (SetCheckpointInit1.Big_Checkpoint_ID < 5 && GuanKaInfo.GetAllStars(SetCheckpointInit1.Big_Checkpoint_ID) >= 27)
            {
                GuanKaInfo.SetGuankaMaxSchedule(SetCheckpointInit1.Big_Checkpoint_ID + 1);
            }
        }
        else
        {
            GuanKaInfo.SetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID, SetCheckpointInit1.Small_Checkpoint_ID + 1);
        }

        int guanka = (UIManager.Big_Checkpoint_ID - 1) * 10 + UIManager.Small_Checkpoint_ID;
        if (guanka <= 0)
        {
            GuanKaInfo.SetGuankaNum(1);
        }
        else
        {
            GuanKaInfo.SetGuankaNum(guanka);
        }
    }
    public void On3(GameObject go)
    {
        GuanKaInfo.SetStarsNumber(""+SetCheckpointInit1.Big_Checkpoint_ID+"_"+SetCheckpointInit1.Small_Checkpoint_ID,3);
        if (GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID) == 10)
        {
            if (SetCheckpointInit1.Big_Checkpoint_ID < 5 && GuanKaInfo.GetAllStars(SetCheckpointInit1.Big_Checkpoint_ID) >= 27)
            {
                GuanKaInfo.SetGuankaMaxSchedule(SetCheckpointInit1.Big_Checkpoint_ID + 1);
            }
        }
        else
        {
            GuanKaInfo.SetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID, SetCheckpointInit1.Small_Checkpoint_ID + 1);
        }

        int guanka = (UIManager.Big_Checkpoint_ID - 1) * 10 + UIManager.Small_Checkpoint_ID;
        if (guanka <= 0)
        {
            GuanKaInfo.SetGuankaNum(1);
        }
        else
        {
            GuanKaInfo.SetGuankaNum(guanka);
        }
    }

    /// <summary>
    /// Locked buttons (IsGo false) are ignored entirely, so the previous selection and panel stay
    /// as they were.
    /// </summary>
    public void SelectGK(GameObject go)
    {
        LevelBtnInfo LBInfo = go.GetComponent<LevelBtnInfo>();
        if (LBInfo.IsGo)
        {
            LevelName.text = LBInfo.GuankaName;
            for (int i = 0; i < LevelBtn.Length; i++)
            {
                // Only the clicked button shows its xuanzhongtai child, and none does while
                // GetNewProcess1 returns 2.
                if (LevelBtn[i].gameObject == go)
                {
                    if (NewProcessInfo.GetNewProcess1() == 2)
                    {
                        LevelBtn[i].gameObject.transform.Find("xuanzhongtai").gameObject.SetActive(false);
                    }
                    else
                    {
                        LevelBtn[i].gameObject.transform.Find("xuanzhongtai").gameObject.SetActive(true);
                    }
                }
                else
                {
                    LevelBtn[i].gameObject.transform.Find("xuanzhongtai").gameObject.SetActive(false);
                }
            }
            // LevelBtnInfo IDs are zero-based and the shared IDs one-based: group index 1, stage
            // index 2 becomes group 2, stage 3.
            SetCheckpointInit1.Big_Checkpoint_ID = LBInfo.BigBtnID + 1;
            SetCheckpointInit1.Small_Checkpoint_ID = LBInfo.SmallBtnID + 1;
            UIManager.Small_Checkpoint_ID = SetCheckpointInit1.Small_Checkpoint_ID;
            UIManager.Big_Checkpoint_ID = SetCheckpointInit1.Big_Checkpoint_ID;
            // OnStart only compares this field with -1.
            Small_Checkpoint_ID = 1;

            // DescriptionInfo reads these statics, and they stay set after this view is disabled.
            RewardNumber = LBInfo.RewardNumber;
            GamePlayerUIManager.MapLength = LBInfo.MapLength;
            if (RewardNumber == 1)
            {
                RewardIconName[0] = LBInfo.RewardIconName[0];
                RewardValue[0] = LBInfo.RewardValue[0];
            }
            else if (RewardNumber == 2)
            {
                RewardIconName[0] = LBInfo.RewardIconName[0];
                RewardValue[0] = LBInfo.RewardValue[0];
                RewardIconName[1] = LBInfo.RewardIconName[1];
                RewardValue[1] = LBInfo.RewardValue[1];
            }

            RepeatRewardNum = LBInfo.RepeatRewardNum;

            RewardStarNum3 = LBInfo.RewardStarNum3;

            // Must follow the copies above, since DescriptionInfo reads the static reward fields
            // and the shared IDs.
            DescriptionInfo(LBInfo.Target);
        }
    }

    public void OnSelectGuanKa(GameObject go)
    {        
        SelectGK(go);
    }

    /// <summary>
    /// Fills the goal and reward panel. The first branch is taken when the selected stage is the
    /// furthest one reached: the group equals GetGuankaMaxSchedule and the stage equals that
    /// group's progress. It shows the rewards without their yilingqu marker and hides RepeatReward.
    /// Any other stage shows yilingqu on each reward and shows RepeatReward with RepeatRewardNum.
    /// </summary>
    public void DescriptionInfo(string Target)
    {
        TargetExplain.text = Target;
        MapTarget = Target;

        if (SetCheckpointInit1.Big_Checkpoint_ID == GuanKaInfo.GetGuankaMaxSchedule() && SetCheckpointInit1.Small_Checkpoint_ID == GuanKaInfo.GetGuankaMinSchedule(SetCheckpointInit1.Big_Checkpoint_ID))
        {
            for (int i = 0; i < 2; i++)
            {
                // Slot i is shown only if i+1 <= RewardNumber: with RewardNumber 1, slot 0 is
                // filled and slot 1 hidden.
                if (i + 1 <= RewardNumber)
                {
                    RewardIocn[i].gameObject.SetActive(true);
                    RewardIocn[i].transform.Find("yilingqu").gameObject.SetActive(false);
                    // A code other than "1" or "2" leaves the sprite set for the previous stage.
                    if (RewardIconName[i] == "1")
                    {
                        RewardIocn[i].spriteName = "gold";
                    }
                    else if (RewardIconName[i] == "2")
                    {
                        RewardIocn[i].spriteName = "Diamonds";
                    }
                    RewardExplain[i].text = RewardValue[i];
                }
                else
                {
                    RewardIocn[i].gameObject.SetActive(false);
                    RewardIocn[i].transform.Find("yilingqu").gameObject.SetActive(false);
                }
            }
            RepeatReward.SetActive(false);
            RewardStar3.SetActive(true);
            // The three-star reward shows yilingqu only when this stage's stored rating is exactly
            // 3, in either branch.
            int starsnum = GuanKaInfo.GetStarsNumber(""+SetCheckpointInit1.Big_Checkpoint_ID+"_"+SetCheckpointInit1.Small_Checkpoint_ID);
            if (starsnum == 3)
            {
                RewardStar3.transform.Find("yilingqu").gameObject.SetActive(true);
            }
            else
            {
                RewardStar3.transform.Find("yilingqu").gameObject.SetActive(false);
            }
            RewardStar3.transform.Find("RewardExplain").GetComponent<UILabel>().text = "" + RewardStarNum3;
        }
        else
        {
            for (int i = 0; i < 2; i++)
            {
                if (i + 1 <= RewardNumber)
                {
                    RewardIocn[i].gameObject.SetActive(true);
                    RewardIocn[i].transform.Find("yilingqu").gameObject.SetActive(true);
                    if (RewardIconName[i] == "1")
                    {
                        RewardIocn[i].spriteName = "gold";
                    }
                    else if (RewardIconName[i] == "2")
                    {
                        RewardIocn[i].spriteName = "Diamonds";
                    }
                    RewardExplain[i].text = RewardValue[i];
                }
                else
                {
                    RewardIocn[i].gameObject.SetActive(false);
                    RewardIocn[i].transform.Find("yilingqu").gameObject.SetActive(false);
                }
            }
            RepeatReward.transform.Find("RewardExplain").GetComponent<UILabel>().text = "" +RepeatRewardNum;
            RepeatReward.SetActive(true);
            RewardStar3.SetActive(true);
            int starsnum = GuanKaInfo.GetStarsNumber(""+SetCheckpointInit1.Big_Checkpoint_ID+"_"+SetCheckpointInit1.Small_Checkpoint_ID);
            if (starsnum == 3)
            {
                RewardStar3.transform.Find("yilingqu").gameObject.SetActive(true);
            }
            else
            {
                RewardStar3.transform.Find("yilingqu").gameObject.SetActive(false);
            }
            RewardStar3.transform.Find("RewardExplain").GetComponent<UILabel>().text = "" + RewardStarNum3;
        }
    }

    /// <summary>
    /// When GetNewProcess1 returns 2, it skips the selection and energy checks, zeroes the shared
    /// IDs and loads with GameModel 3. Otherwise it needs a selected stage and at least one energy
    /// point, or it opens the buy panel instead.
    /// </summary>
    public void OnStart(GameObject go)
    {
        if (NewProcessInfo.GetNewProcess1() == 2)
        {
            SetCheckpointInit1.Big_Checkpoint_ID = 0;
            SetCheckpointInit1.Small_Checkpoint_ID = 0;
            UIManager.GameModel = 3;
            UIBuyTiLi.IsOpen = false;
            UIManager.m_Instance.m_UILoading.Open();
            UIManager.m_Instance.m_UITop.gameObject.SetActive(false);
            UIManager.m_Instance.m_UILoading.Name = "XINSHOU";
            return;
        }

        if (Small_Checkpoint_ID != -1)
        {
            int physicalNum = Physicals.GetPhysicalNumber();
            if (physicalNum > 0)
            {
                if (SetupInfo.IsPlay)
                {
                    UIManager.m_Instance.GoAudioClip.Play();
                }
                // When the count is exactly 5 before spending, the current time is stored in
                // Physicals and mirrored into m_UITop.dt2. Then one point is deducted, so 5
                // becomes 4.
                if (physicalNum == 5)
                {
                    string date = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    UIManager.m_Instance.m_UITop.dt2 = date;
                    Physicals.SetOffHeartTime(date);
                }
                Physicals.SetPhysicals(physicalNum - 1, "NO");
                UIManager.GameModel = 2;
                // Same stage-number formula and floor of 1 as On1; Open uses the saved number to
                // reselect this stage later.
                int guanka = (UIManager.Big_Checkpoint_ID - 1) * 10 + UIManager.Small_Checkpoint_ID;
                if (guanka <= 0)
                {
                    GuanKaInfo.SetGuankaNum(1);
                }
                else
                {
                    GuanKaInfo.SetGuankaNum(guanka);
                }
                
                UIBuyTiLi.IsOpen = false;
                UIManager.m_Instance.m_UILoading.Open();
                UIManager.m_Instance.m_UITop.gameObject.SetActive(false);
                UIManager.m_Instance.m_UILoading.Name = "TUITU";
            }
            else
            {
                UIManager.m_Instance.m_UIBuyTiLi.Open();
            }
        }
    }

    /// <summary>
    /// Re-reads every button's data and lock state on each call, then reselects the saved stage and
    /// scrolls to it.
    /// </summary>
    public void Open()
    {
        for (int i = 0; i < 5; i++)
        {
            // Each group's text splits on '|' into at least ten entries, one per stage. An entry
            // like "Goal,1:100;2:5,300,20,50" splits on ',' into goal, rewards, map length, repeat
            // reward and three-star reward. The rewards split on ';' into one or two "code:value"
            // pairs. A missing field throws on indexing, and a non-numeric number throws in Parse.
            string[] Des = GuanKaInfo.GuanKaDescription[i].Split('|');
            for (int j = 0; j < 10; j++)
            {
                // Empty slots are found by name, LevelBtn1 to LevelBtn50, and get OnSelectGuanKa
                // as their click handler.
                if (LevelBtn[i*10+j] == null)
                {
                    LevelBtn[i * 10 + j] = RootBtn.transform.Find("LevelBtn" + (i * 10 + j + 1)).GetComponent<UIButton>();
                    UIEventListener.Get(LevelBtn[i*10+j].gameObject).onClick = OnSelectGuanKa;
                }
                LevelBtnInfo LBN = LevelBtn[i * 10 + j].gameObject.GetComponent<LevelBtnInfo>();
                LBN.BigBtnID = i;
                LBN.SmallBtnID = j;
                LBN.LV = LBN.gameObject.transform.Find("Describe").GetComponent<UILabel>();
                LBN.LV.text = "" + ((i * 10 + j + 1));
                string[] Des2 = Des[LBN.SmallBtnID].Split(',');

                LBN.Target = Des2[0];
                
                string[] Des3 = Des2[1].Split(';');

                LBN.MapLength = float.Parse(Des2[2]);
                LBN.RepeatRewardNum = int.Parse(Des2[3]);
                LBN.RewardStarNum3 = int.Parse(Des2[4]);

                // One or two rewards keep their raw codes ("1" gold, "2" diamonds).
                if (Des3.Length == 1)
                {
                    LBN.RewardNumber = 1;
                    LBN.RewardIconName = new string[1];
                    LBN.RewardValue = new string[1];
                    string[] Des4 = Des3[0].Split(':');
                    LBN.RewardIconName[0] = Des4[0];
                    LBN.RewardValue[0] = Des4[1];
                }
                else if (Des3.Length == 2)
                {
                    LBN.RewardNumber = 2;
                    LBN.RewardIconName = new string[2];
                    LBN.RewardValue = new string[2];
                    string[] Des41 = Des3[0].Split(':');
                    LBN.RewardIconName[0] = Des41[0];
                    LBN.RewardValue[0] = Des41[1];
                    string[] Des42 = Des3[1].Split(':');
                    LBN.RewardIconName[1] = Des42[0];
                    LBN.RewardValue[1] = Des42[1];
                }
                // A button is playable only if its stage is within the group's stored progress and
                // its group is within the unlocked group count. With group 2 at progress 4 and max
                // group 2, stages 1 to 4 of group 2 open and stage 5 shows NO. Every other case
                // shows NO and clears IsGo.
                if (GuanKaInfo.GetGuankaMinSchedule(i+1) >= j+1)
                {
                    if (GuanKaInfo.GetGuankaMaxSchedule() >= i + 1)
                    {
                        LevelBtn[i * 10 + j].gameObject.transform.Find("NO").gameObject.SetActive(false);
                        LBN.IsGo = true;
                    }
                    else if (NewProcessInfo.GetNewProcess1() == 2)
                    {
                        LevelBtn[i * 10 + j].gameObject.transform.Find("NO").gameObject.SetActive(true);
                        LBN.IsGo = false;
                    }
                    else
                    {
                        LevelBtn[i * 10 + j].gameObject.transform.Find("NO").gameObject.SetActive(true);
                        LBN.IsGo = false;
                    }

                }
                else
                {
                    if (NewProcessInfo.GetNewProcess1() == 2)
                    {
                        LevelBtn[i * 10 + j].gameObject.transform.Find("NO").gameObject.SetActive(true);
                        LBN.IsGo = false;
                    }
                    else
                    {
                        LevelBtn[i * 10 + j].gameObject.transform.Find("NO").gameObject.SetActive(true);
                        LBN.IsGo = false;
                    }
                }

                // Shows Stars1 to Stars3 up to the stored rating, so a rating of 2 shows two and
                // hides the third. The child objects are looked up once and then cached in
                // StarsUI.
                int Stars = GuanKaInfo.GetStarsNumber(""+(i+1)+"_"+(j+1));
                for (int z = 0; z < 3; z++)
                {
                    if (LBN.StarsUI[z] == null)
                    {
                        LBN.StarsUI[z] = LBN.gameObject.transform.Find("Stars" + (z + 1)).gameObject;
                    }
                    if (Stars >= (z+1))
                    {
                        LBN.StarsUI[z].SetActive(true);
                    }
                    else
                    {
                        LBN.StarsUI[z].SetActive(false);
                    }
                }
            }
        }

        
        // Turns the saved stage number into an index and page of three: stage 13 gives index 12
        // and page 4, moving the view to x = -4200 with clip offset 4200.
        int guanka = GuanKaInfo.GetGuankaNum()-1;
        SelectGK(LevelBtn[guanka].gameObject);
        int page = guanka/3;
         
        ScrollView.transform.localPosition = new Vector3(-page * 1050, ScrollView.transform.localPosition.y, ScrollView.transform.localPosition.z);
        ScrollViewUIPanel.clipOffset = new Vector2(page * 1050, 0);
        
        // When GetNewProcess1 returns 2, the goal and all reward widgets are cleared, overriding
        // what SelectGK just drew.
        if (NewProcessInfo.GetNewProcess1() == 2)
        {
            TargetExplain.text = "";
            RewardIocn[0].gameObject.SetActive(false);
            RewardIocn[1].gameObject.SetActive(false);
            RepeatReward.SetActive(false);
            RewardStar3.SetActive(false);
        }

        int StarsNumb = GuanKaInfo.GetAllStars(1) + 
                        GuanKaInfo.GetAllStars(2) + 
                        GuanKaInfo.GetAllStars(3) + 
                        GuanKaInfo.GetAllStars(4) + 
                        GuanKaInfo.GetAllStars(5);
        StarsNumber.text = "" + StarsNumb + "/150";
    }
}
