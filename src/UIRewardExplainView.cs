/*
 * Reward-explanation panel that loads rank data in Start and, on back or Escape, hides itself and
 * reopens the ranking panel.
 */
using UnityEngine;


public class UIRewardExplainView : MonoBehaviour
{
    public UIButton BackBtn;

    public UIRewardExplain[] m_RewardExplains;
    // Use this for initialization
	void Start ()
	{
        // Start runs only on the first activation, so later Open calls do not repeat this request.
        StartCoroutine(HttpManager.GetInstance().Get_rank_data());
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
	}

    public void Open() {
        gameObject.SetActive(true);
        UIGoldMall.IsOpen = true;
    }

    private void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        gameObject.SetActive(false);
        UIManager.m_Instance.m_UIRanking.Open();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            OnBackBtn(BackBtn.gameObject);
        }
    }
}
