/*
 * Builds the sign-in panel from currday and Signinfo, which other code fills before Open. Each day
 * slot up to currday shows its Buqian, Qiandao or Yes state from its "0"/"1" flag. The count of
 * "1" flags decides whether the 5-day and 7-day bonus slots appear, and Day5 and Day7 say whether
 * they were claimed.
 */
using UnityEngine;

public class UIDailySignin : MonoBehaviour
{
    public UIButton BackBtn;
    public UILabel ResetTime;

    public bool Day5;
    public bool Day7;

    /// <summary>
    /// Zero-based index of today among the day slots.
    /// </summary>
    public int currday;

    /// <summary>
    /// Comma-separated flags, one per slot: "1" signed, "0" not signed.
    /// </summary>
    public string Signinfo;

    public UIReceivingDaily[] m_ReceivingDaily;
    public UIReceivingDaily m_Day5;
    public UIReceivingDaily m_Day7;
    public int TotalDay;

    void Start()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
    }

    public void Open()
    {
        UIGoldMall.IsOpen = true;

        TotalDay = 0;

        // Signinfo needs an entry for each slot up to currday, and for every slot when it is not
        // empty, since signed[i] is read there.
        string[] signed = Signinfo.Split(',');
        for (int i = 0; i < m_ReceivingDaily.Length; i++)
        {
            m_ReceivingDaily[i].Day = i;
            // Slots after currday are not touched and keep whatever active state they had.
            if (currday >= i)      //已签到完的 || 可以签到的
            {
                m_ReceivingDaily[i].gameObject.SetActive(true);
                // A past unsigned day shows Buqian, today unsigned shows Qiandao, and any signed
                // day shows Yes; a flag other than "0" or "1" leaves the three as they were.
                if (currday > i)    //已签到的
                {
                    if (signed[i] == "0")
                    {
                        m_ReceivingDaily[i].Buqian.gameObject.SetActive(true);
                        m_ReceivingDaily[i].Qiandao.gameObject.SetActive(false);
                        m_ReceivingDaily[i].Yes.SetActive(false);
                    }
                    else if (signed[i] == "1")
                    {
                        m_ReceivingDaily[i].Buqian.gameObject.SetActive(false);
                        m_ReceivingDaily[i].Qiandao.gameObject.SetActive(false);
                        m_ReceivingDaily[i].Yes.SetActive(true);
                    }
                }
                else if (currday == i)  //可以签到的
                {
                    if (signed[i] == "0")
                    {
                        m_ReceivingDaily[i].Buqian.gameObject.SetActive(false);
                        m_ReceivingDaily[i].Qiandao.gameObject.SetActive(true);
                        m_ReceivingDaily[i].Yes.SetActive(false);
                    }
                    else if (signed[i] == "1")
                    {
                        m_ReceivingDaily[i].Buqian.gameObject.SetActive(false);
                        m_ReceivingDaily[i].Qiandao.gameObject.SetActive(false);
                        m_ReceivingDaily[i].Yes.SetActive(true);
                    }
                }
            }

            // Counts signed days over all slots, not only up to currday; an empty Signinfo counts
            // zero.
            if (Signinfo != string.Empty)
            {
                if (signed[i] == "1")
                {
                    TotalDay++;
                }
            }
        }

        // Example: "1,1,0,1,1,1,1" gives TotalDay 6, so the 5-day slot shows Qiandao (or Yes when
        // Day5 is set) and the 7-day slot stays hidden.
        if (TotalDay >= 5)
        {

            if (!Day5)
            {
                m_Day5.Qiandao.gameObject.SetActive(true);
                m_Day5.Yes.SetActive(false);
            }
            else
            {
                m_Day5.Qiandao.gameObject.SetActive(false);
                m_Day5.Yes.SetActive(true);
            }
        }
        else
        {
            m_Day5.Qiandao.gameObject.SetActive(false);
            m_Day5.Yes.SetActive(false);
        }

        if (TotalDay >= 7)
        {

            if (!Day7)
            {

                m_Day7.Qiandao.gameObject.SetActive(true);
                m_Day7.Yes.SetActive(false);
            }
            else
            {

                m_Day7.Qiandao.gameObject.SetActive(false);
                m_Day7.Yes.SetActive(true);
            }

        }
        else
        {
            m_Day7.Qiandao.gameObject.SetActive(false);
            m_Day7.Yes.SetActive(false);
        }
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }

    void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        gameObject.SetActive(false);
        UIManager.m_Instance.m_UITop.IsHidden(true);
    }

}
