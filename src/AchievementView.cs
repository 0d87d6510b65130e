/*
 * One row of the achievement list (prefab "AchievementView"). UIAchievement fills the row and
 * shows ReceiveBtn once the goal is met. A click on ReceiveBtn pays the reward (gold or gems)
 * through Hero's wallet, marks "Achievement_<ID>" as claimed, redraws the list and updates the top
 * bar's achievement marker.
 */
using UnityEngine;

public class AchievementView : MonoBehaviour
{
    public int ID;
    public string Type;  //奖励类型 1 金币 2 钻石

    public UISprite LVIcon;
    public UISprite Icon;
    public UISprite ProgressUI;
    public UISprite BJ;

    public UILabel Description_lb;
    public UILabel Num_lb;
    public UILabel Progress_lb;

    public UIButton ReceiveBtn;

    public GameObject wancheng;
    public GameObject jiangli;  //子物体 Icon num

    void Start()
    {
        UIEventListener.Get(ReceiveBtn.gameObject).onClick = OnReceiveBtn;
    }

    //领取奖励
    private void OnReceiveBtn(GameObject go)
    {
        string[] AchievementMsg = AchievementInfo.Achievement[ID].Split('|');
        string[] jianliMsg = AchievementMsg[4].Split(',');
        if (Type == "1")
        {
            Hero.Instance.AddGold(int.Parse(jianliMsg[1]));
        }
        else if (Type == "2")
        {
            Hero.Instance.AddTcystal(int.Parse(jianliMsg[1]));
        }
        AchievementInfo.SetIsYes(ID, "YES");

        UIManager.m_Instance.m_UIAchievement.Open();
        UIManager.m_Instance.m_UITop.CJ_Tanhao.SetActive(UIManager.m_Instance.m_UIAchievement.IsGo());
    }
}
