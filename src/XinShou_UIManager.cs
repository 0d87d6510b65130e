/*
 * The tutorial race's prompt panels (XINSHOU scene). CarPlayer shows XinShou1..9 when the car
 * reaches each A_新手流程 zone and closes the swipe steps itself (2 to 5); TUITU_UIManager closes 7
 * and 8 on the protect and speed-up buttons. A tap on XinShou1 or XinShou6 closes that panel and
 * lets the car go on. A tap on XinShou9, shown when the car has stopped at the end, records that
 * the tutorial race is done (NewProcess1 = 3) and loads the menu, whose tutorial then takes its
 * last steps.
 */
using UnityEngine;

public class XinShou_UIManager : MonoBehaviour
{
    private static XinShou_UIManager MyXinShou;

    public GameObject XinShou1;
    public GameObject XinShou2;  //子物体 xinshou2
    public GameObject XinShou3;
    public GameObject XinShou4;
    public GameObject XinShou5;  //子物体 xinshou2
    public GameObject XinShou6;
    public GameObject XinShou7;
    public GameObject XinShou8;
    public GameObject XinShou9;

    public static XinShou_UIManager InitXINSHOU()
    {
        return MyXinShou;
    }

    void Start()
    {
        MyXinShou = this;
        UIEventListener.Get(XinShou1).onClick = OnXinShou1;
        UIEventListener.Get(XinShou6).onClick = OnXinShou6;
        UIEventListener.Get(XinShou9).onClick = OnXinShou9;
    }

    void OnXinShou1(GameObject go)
    {
        CarPlayer.xinshouStop = false;
        XinShou1.SetActive(false);
        GamePlayerUIManager.GetInstance().effectroot.Open();
    }

    void OnXinShou6(GameObject go)
    {
        CarPlayer.xinshouStop = false;
        XinShou6.SetActive(false);
        GamePlayerUIManager.GetInstance().effectroot.Open();
    }

    //新手关卡结束，回主界面继续引导
    void OnXinShou9(GameObject go)
    {
        NewProcessInfo.SetNewProcess1(3);
        XinShou9.SetActive(false);
        GamePlayerUIManager.GetInstance().m_UILoading.Open();
        UIManager.TuiTuBackType = 0;
        GamePlayerUIManager.GetInstance().m_UILoading.Name = "UI";
    }
}
