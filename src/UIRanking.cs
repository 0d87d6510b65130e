/*
 * Shows the ranking panel. Open decides whether the reward button is visible, binds any unset rank
 * rows by child path, then starts the Get_rank request on this component. The reward-explanation
 * view replaces this panel, and its back button calls Open again, so Get_rank runs again.
 * UIGoldMall.IsOpen is set while the panel is open and cleared on back, which Escape also
 * triggers.
 */
using UnityEngine;

public class UIRanking : MonoBehaviour
{
    public UIButton BackBtn;
    public UIButton ReceiveBtn;
    public UIButton RewardExplainBtn;
    public UIRewardExplainView m_uireward;

    public UILabel SurplusDay;

    public UIRankView MyRankView;
    public UIRankView[] RankViews;

    /// <summary>
    /// Open shows ReceiveBtn only when lastrank is above zero and rank_reward_state is true; for
    /// example, lastrank 0 hides it whatever the state.
    /// </summary>
    public int lastrank;
    public bool rank_reward_state;

    public GameObject wushuju;

    // Use this for initialization
	void Start ()
	{
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(ReceiveBtn.gameObject).onClick = OnReceiveBtn;
        UIEventListener.Get(RewardExplainBtn.gameObject).onClick = OnRewardExplainBtn;
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
	}

    public void Open()
    {
        if (lastrank > 0 && rank_reward_state == true)
        {
            ReceiveBtn.gameObject.SetActive(true);
        }
        else
        {
            ReceiveBtn.gameObject.SetActive(false);
        }
        // Activation has to come before StartCoroutine below, since Unity will not start a
        // coroutine on an inactive object.
        gameObject.SetActive(true);
        if (MyRankView == null)
        {
            MyRankView = transform.Find("MyRankView").gameObject.GetComponent<UIRankView>();
        }
        for (int i = 0; i < RankViews.Length; i++)
        {
            if (RankViews[i] == null)
            {
                // Rows are matched by 1-based child names, so index 0 looks up RankView1.
                RankViews[i] = transform.Find("Scroll View/Grid/RankView" + (i + 1)).gameObject.GetComponent<UIRankView>();
            }
        }
        StartCoroutine(HttpManager.GetInstance().Get_rank());
        UIGoldMall.IsOpen = true;
    }

    private void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        gameObject.SetActive(false);
        UIManager.m_Instance.m_UITop.IsHidden(true);
    }

    //领取奖励
    private void OnReceiveBtn(GameObject go)
    {
        StartCoroutine(HttpManager.GetInstance().Get_rank_reward());
    }

    //奖励说明
    private void OnRewardExplainBtn(GameObject go)
    {
        m_uireward.Open();
        gameObject.SetActive(false);
    }
}
