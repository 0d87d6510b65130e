/*
 * Shows three daily tasks from DailyTasksInfo with their progress or completion, and a multiplier
 * sprite chosen by how many are complete. A two-step intro overlay appears on Open while the saved
 * MRRW_YX flag is 0.
 */
using UnityEngine;

public class UIDailyTasks : MonoBehaviour 
{
    public UISprite X_Number;

    public UIButton BackBtn;

    public UITasks[] m_tasks;

    /// <summary>
    /// Recounted by Multiple from the three task states, where 2 means complete.
    /// </summary>
    public int CompleteNumber;

    public GameObject NewProcessObj1;
    public GameObject NewProcessObj2;

    public UIButton NewProcessBtn1;
    public UIButton NewProcessBtn2;


	void Start () 
	{
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1; 
        UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2; 
	}

    void OnNewProcessBtn1(GameObject go)
    {
        NewProcessObj1.SetActive(false);
        NewProcessObj2.SetActive(true);
    }

    void OnNewProcessBtn2(GameObject go)
    {
        NewProcessObj2.SetActive(false);
        // Saving 1 stops Open from showing the overlay again.
        NewProcessInfo.SetMRRW_YX(1);
    }

    public void Multiple()
    {
        CompleteNumber = 0;
        for (int i = 0; i < 3; i++)
        {
            if (DailyTasksInfo.GetIsDailyTask(i) == 2)
            {
                CompleteNumber++;
            }
        }

        // 0 complete shows "x1" at width 136; 1, 2 and 3 show "x3", "x4" and "x5" at width 210.
        // Example: two complete tasks show "x4".
        if (CompleteNumber == 0)
        {

            X_Number.spriteName = "x1";
            X_Number.width = 136;
            X_Number.gameObject.SetActive(true);
        }
        else if (CompleteNumber == 1)
        {

            X_Number.spriteName = "x3";
            X_Number.width = 210;
            X_Number.gameObject.SetActive(true);

        }
        else if (CompleteNumber == 2)
        {

            X_Number.spriteName = "x4";
            X_Number.width = 210;
            X_Number.gameObject.SetActive(true);
        }
        else if (CompleteNumber == 3)
        {

            X_Number.spriteName = "x5";
            X_Number.width = 210;
            X_Number.gameObject.SetActive(true);
        }
    }

    public void Open()
    {

        if (NewProcessInfo.GetMRRW_YX() == 0)
        {
            NewProcessObj1.SetActive(true);
        }


        UIManager.m_Instance.m_UITop.IsHidden(false);
        for (int i = 0; i < 3; i++)
        {
            // Task i's row is at RandomTaskID + i * 10; split on '|', index 1 is the description,
            // 2 the target and 3 the skip price.
            m_tasks[i].TasksDescription.text = DailyTasksInfo.DailyTask_str[DailyTasksInfo.RandomTaskID + (i * 10)].Split('|')[1];
            m_tasks[i].SkipPrice.text = DailyTasksInfo.DailyTask_str[DailyTasksInfo.RandomTaskID + (i * 10)].Split('|')[3];
            m_tasks[i].TasksID = i;

            // A complete task hides its skip button and schedule text; others show "progress /
            // target".
            if (DailyTasksInfo.GetIsDailyTask(i) == 2)
            {
                m_tasks[i].SkipBtn.gameObject.SetActive(false);
                m_tasks[i].TasksComplete.gameObject.SetActive(true);
                m_tasks[i].TasksSchedule.text = string.Empty;
            }
            else
            {
                m_tasks[i].SkipBtn.gameObject.SetActive(true);
                m_tasks[i].TasksComplete.gameObject.SetActive(false);
                m_tasks[i].TasksSchedule.text = string.Empty + DailyTasksInfo.GetDailyTaskProgress(i) + " / " + DailyTasksInfo.DailyTask_str[DailyTasksInfo.RandomTaskID + (i * 10)].Split('|')[2];
            }

        }

        UIGoldMall.IsOpen = true;
        Multiple();
        gameObject.SetActive(true);
    }

    void OnBackBtn(GameObject go)
    {
        UIManager.m_Instance.m_UITop.IsHidden(true);
        UIGoldMall.IsOpen = false;
        gameObject.SetActive(false);
    }

	void Update () 
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
	}
}
