/*
 * Achievement panel. Each AchievementInfo entry is a '|' string: key, tier 1-3 (cup icon),
 * description, target value, and a reward "type,amount" with type 1 gold or 2 diamonds. Info
 * builds the row views once from the "AchievementView" resource. Open shows the panel and restyles
 * every row from the saved progress and claim flags. IsGo reports whether any reward is ready to
 * claim.
 */
using UnityEngine;

public class UIAchievement : MonoBehaviour
{

    public UIButton BackBtn;
    public AchievementView[] MyAchievement;
    public GameObject Root;
    public UILabel Progress_lb;
    /// <summary>
    /// Keeps Info from building the rows twice. Later Opens reuse the same views.
    /// </summary>
    bool IsInfo = false;
    void Info()
    {
        if (IsInfo == false)
        {
            MyAchievement = new AchievementView[AchievementInfo.Achievement.Length];
            GameObject GO = Resources.Load("AchievementView") as GameObject;
            for (int i = 0; i < MyAchievement.Length; i++)
            {
                string[] AchievementMsg = AchievementInfo.Achievement[i].Split('|');

                // Rows are stacked downward 170 units apart under Root. The position is reapplied
                // as local after parenting.
                Vector3 pos = new Vector3(0, i * -170, 0);
                MyAchievement[i] = (Instantiate(GO, pos, GO.transform.rotation) as GameObject).GetComponent<AchievementView>();
                MyAchievement[i].transform.parent = Root.transform;
                MyAchievement[i].transform.localPosition = pos;
                MyAchievement[i].transform.localScale = Vector3.one;
                //类型 
                if (int.Parse(AchievementMsg[1]) == 1)
                {
                    MyAchievement[i].LVIcon.spriteName = "tongbei";
                }
                else if (int.Parse(AchievementMsg[1]) == 2)
                {
                    MyAchievement[i].LVIcon.spriteName = "yinbei";
                }
                else if (int.Parse(AchievementMsg[1]) == 3)
                {
                    MyAchievement[i].LVIcon.spriteName = "jiangbei";
                }
                MyAchievement[i].Description_lb.text = AchievementMsg[2];//描述
                MyAchievement[i].Num_lb.text = AchievementMsg[3];//数值
                string[] jianliMsg = AchievementMsg[4].Split(',');//奖励
                if (jianliMsg[0] == "1")
                {
                    MyAchievement[i].Icon.spriteName = "gold";
                    MyAchievement[i].jiangli.transform.Find("Icon").GetComponent<UISprite>().spriteName = "gold";
                    MyAchievement[i].Type = "1";
                }
                else if (jianliMsg[0] == "2")
                {
                    MyAchievement[i].Icon.spriteName = "Diamonds";
                    MyAchievement[i].Type = "2";
                    MyAchievement[i].jiangli.transform.Find("Icon").GetComponent<UISprite>().spriteName = "Diamonds";
                }
                // Num_lb ends up showing the reward amount, replacing the target value written
                // above.
                MyAchievement[i].Num_lb.text = jianliMsg[1];
                MyAchievement[i].jiangli.transform.Find("num").GetComponent<UILabel>().text = jianliMsg[1];

                MyAchievement[i].ID = i;
            }
            IsInfo = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }
    /// <summary>
    /// Returns true at the first achievement that is unclaimed ("NO") and whose stored value has
    /// reached its target. It returns false if none qualify or the list is empty.
    /// </summary>
    public bool IsGo()
    {
        bool isGo = false;
        for (int i = 0; i < AchievementInfo.Achievement.Length; i++)
        {
            string[] AchievementMsg = AchievementInfo.Achievement[i].Split('|');//读信息

            string key = AchievementMsg[0];

            // "NO" means the reward has not been claimed, so claimed entries never count.
            if (AchievementInfo.GetIsYes(i) == "NO")
            {
                int myAchievement = (AchievementInfo.GetAchievement(key));
                if (myAchievement >= int.Parse(AchievementMsg[3]))
                {
                    isGo = true;
                    return isGo;
                }

            }
        }
        return isGo;
    }
    void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        this.gameObject.SetActive(false);
        UIManager.m_Instance.m_UITop.IsHidden(true);
    }

    public void Open()
    {
        UIGoldMall.IsOpen = true;
        UIManager.m_Instance.m_UITop.IsHidden(false);
        this.gameObject.SetActive(true);
        Info();
        int completed = 0;
        for (int i = 0; i < MyAchievement.Length; i++)
        {
            string[] AchievementMsg = AchievementInfo.Achievement[i].Split('|');//读信息

            string key = AchievementMsg[0];
            // Unclaimed rows are either ready (orange, claim button, no progress text) or in
            // progress (blue, "value/target").
            if (AchievementInfo.GetIsYes(i) == "NO")
            {
                MyAchievement[i].Icon.gameObject.SetActive(true);
                MyAchievement[i].Num_lb.gameObject.SetActive(true);
                int myAchievement = (AchievementInfo.GetAchievement(key));
                if (myAchievement >= int.Parse(AchievementMsg[3]))
                {
                    MyAchievement[i].Progress_lb.text = "";
                    // The fill is value / target, for example 30 of 50 gives 0.6. Reached rows can
                    // go past 1.
                    MyAchievement[i].ProgressUI.fillAmount = myAchievement / float.Parse(AchievementMsg[3]);
                    MyAchievement[i].ReceiveBtn.gameObject.SetActive(true);
                    MyAchievement[i].wancheng.SetActive(false);
                    MyAchievement[i].jiangli.SetActive(false);
                    MyAchievement[i].BJ.color = new Color(240 / 255.0f, 159 / 255.0f, 25 / 255.0f, 1);
                }
                else
                {
                    MyAchievement[i].Progress_lb.text = "" + myAchievement + "/" + AchievementMsg[3];
                    MyAchievement[i].ProgressUI.fillAmount = myAchievement / float.Parse(AchievementMsg[3]);
                    MyAchievement[i].ReceiveBtn.gameObject.SetActive(false);
                    MyAchievement[i].wancheng.SetActive(false);
                    MyAchievement[i].jiangli.SetActive(true);
                    MyAchievement[i].BJ.color = new Color(9 / 255f, 46 / 255.0f, 91 / 255.0f, 1);
                }

            }
            else
            {
                // Claimed rows count toward the "done/total" label and show full, with the
                // finished mark.
                completed++;
                MyAchievement[i].Progress_lb.text = "";
                MyAchievement[i].ProgressUI.fillAmount = 1;
                MyAchievement[i].ReceiveBtn.gameObject.SetActive(false);
                MyAchievement[i].wancheng.SetActive(true);
                MyAchievement[i].jiangli.SetActive(false);
                MyAchievement[i].BJ.color = new Color(240 / 255.0f, 159 / 255.0f, 25 / 255.0f, 1);
            }
        }
        Progress_lb.text = "进度完成:" + completed + "/" + AchievementInfo.Achievement.Length;
    }
}
