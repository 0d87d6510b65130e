/*
 * Handles one daily reward entry whose two buttons send sign-in requests through HttpManager, with
 * Type choosing which request and argument apply.
 */
using UnityEngine;
using System;

public class UIReceivingDaily : MonoBehaviour
{
    public UILabel DailyReward;
    public UIButton Buqian;
    public UIButton Qiandao;
    public GameObject Yes;
    public int Type;
    public int Day;
    /// <summary>
    /// Static, so every entry shares it; the last Qiandao click sets it to that entry's Type.
    /// </summary>
    public static int ID;

    public UISprite Icon;

    public UILabel vipDailyReward;
    public UISprite vipIcon;

    public int jlType;
    public int num;

    public int VIPjlType;
    public int VIPnum;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(Buqian.gameObject).onClick = OnBuqianBtn;
        UIEventListener.Get(Qiandao.gameObject).onClick = OnQiandaoBtn;
    }
    private void OnBuqianBtn(GameObject go)
    {
        if (Type == 0)
        {
            // Needs at least 5 gems, and the 5 are subtracted as soon as Check_add starts, not
            // after its reply. With fewer gems, the mall opens on tab 2.
            if (GoldInfo.GetGem() >= 5)
            {
                StartCoroutine(HttpManager.GetInstance().Check_add(Day, UIManager.m_Instance.m_UITop.vip + ""));
                Hero.Instance.SubTcyStal(5);
            }
            else
            {
                UIManager.m_Instance.m_UIGoldMall.Open(2);
            }
        }
    }

    private void OnQiandaoBtn(GameObject go)
    {
        // Type maps to the Check_in argument: 0 sends "1", 5 sends "2" and 7 sends "3"; any other
        // Type does nothing.
        if (Type == 0)
        {
            ID = Type;
            StartCoroutine(HttpManager.GetInstance().Check_in("1"));
        }
        else if (Type == 5)
        {
            ID = Type;
            StartCoroutine(HttpManager.GetInstance().Check_in("2"));
        }
        else if (Type == 7)
        {
            ID = Type;
            StartCoroutine(HttpManager.GetInstance().Check_in("3"));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
