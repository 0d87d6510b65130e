/*
 * One daily task row whose skip button spends the gold shown in SkipPrice to mark the task done.
 */
using UnityEngine;

public class UITasks : MonoBehaviour
{
    public UIButton SkipBtn;
    public UILabel TasksDescription;
    public UILabel TasksSchedule;
    public GameObject TasksComplete;
    public UILabel SkipPrice;
    public int TasksID;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(SkipBtn.gameObject).onClick = OnSkipBtn;

    }

    private void OnSkipBtn(GameObject go)
    {
        // SkipPrice.text must hold a plain integer, or int.Parse throws. For example, a price of
        // "300" with 250 gold opens the mall on tab 1 instead.
        if (Hero.Instance.m_gold >= int.Parse(SkipPrice.text))
        {
            // Status 2 is stored for TasksID before the row changes, then Multiple is called on
            // the daily task panel.
            DailyTasksInfo.SetIsDailyTask(TasksID, 2);
            SkipBtn.gameObject.SetActive(false);
            TasksComplete.gameObject.SetActive(true);
            UIManager.m_Instance.m_UIDailyTasks.Multiple();
            TasksSchedule.text = string.Empty;
            Hero.Instance.SubGold(int.Parse(SkipPrice.text));
            if (SetupInfo.IsPlay == true)
            {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
        }
        else
        {
            UIManager.m_Instance.m_UIGoldMall.Open(1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
