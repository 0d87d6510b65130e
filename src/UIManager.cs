/*
 * The main menu's hub, on the root of the "UI" scene. It holds the menu's screens, sounds and
 * shared objects for the other scripts, and the statics that outlive a scene load (edition, pending
 * product code, game mode, the wallet's third copy, the chosen stage and the race's way back).
 * Awake publishes the instance and reads the car, skill and upgrade tables (once a run) before
 * any Start uses them. Start reloads the wallet from GoldInfo, marks the menu as the pay scene,
 * applies the saved sound settings and opens the screen that a race's result button asked for.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager m_Instance;

    public static string GameID;  //版本 LT 联通 YD 移动 DX 电信
    public static string CPcode;  //当前购买的计费点 001-019
    public static int GameModel;  //1 无尽模式 2 剧情模式 3 新手引导
    public static int GamePaySceneID;  //0 主界面 1 游戏中

    //钱包的第三份（与Hero和GoldInfo对照）
    public static int Gold;
    public static int Gem;

    public static int Big_Checkpoint_ID;
    public static int Small_Checkpoint_ID;

    //从关卡返回主界面时打开的界面 0 无 1 升级 2 买车 3 道具 4 技能
    public static int TuiTuBackType;

    public UITopManager m_UITop;
    public UIDailySignin m_UIDailySignin;
    public UIRanking m_UIRanking;
    public UIGoldMall m_UIGoldMall;
    public UIRewardExplainView m_UIRewardExplainView;
    public UICarAttUpdate m_UICarAttUpdate;
    public UILoading m_UILoading;
    public UICarService m_UICarService;
    public UIPackage m_UIPackage;
    public UIPackage[] m_UIPackages;
    public int PackageID;
    public UILevelView m_UILeveView;
    public UICarColorView m_CarColorView;
    public UIBuyTiLi m_UIBuyTiLi;
    public UIModifyName m_UIModifyName;
    public NONetwork m_NONetwork;
    public STORYMODELS_UI_Manager m_storymodelsManager;
    public UIDailyTasks m_UIDailyTasks;
    public UICarSkillInfo m_UICarSkillInfo;
    public UIBuyVIP m_UIBuyVIP;
    public UIAchievement m_UIAchievement;
    public UICarModel m_UICarModel;
    public UISummon m_UISummon;
    public UITitle m_UITitle;
    public UISetup m_UISetup;
    public UIProp m_UIProp;
    public UIPilot m_UIPilot;
    public UIGYWM m_UIGYWM;
    public UIEscapeGame m_UIEscapeGame;
    public UICollection m_UICollection;

    public AudioSource BuyAudioClip;
    public AudioSource UpdateAudioClip;
    public AudioSource CJAudioClip;
    public AudioSource GoAudioClip;
    public AudioSource MainmenuAudioClip;

    public Animation SummoAnim;

    public GameObject bgColliderObj;
    public GameObject SummonObj;
    public GameObject LEVELMODEL;
    public GameObject ESC;
    public GameObject HiddenObj;

    //底部、右边、左边的按钮栏：打开界面时移出，关闭后移回
    public GameObject BomObj;
    public GameObject RightObj;
    public GameObject LeftObj;
    private Vector3 BomPos;
    private Vector3 RightPos;
    private Vector3 LeftPos;

    public string PlayName = "";

    void Awake()
    {
        m_Instance = this;
        //TDCarManager.Start 要用车辆表；表只读一次（UIDataManager 存活于整个运行）
        if (UIDataManager.Instance.Cars.Count == 0)
        {
            UIDataManager.Instance.ReadCarTable();
        }
    }

    void Start()
    {
        BomPos = BomObj.transform.localPosition;
        RightPos = RightObj.transform.localPosition;
        LeftPos = LeftObj.transform.localPosition;

        Gold = GoldInfo.GetGold();
        Gem = GoldInfo.GetGem();
        GamePaySceneID = 0;

        //音效、音乐
        SetupInfo.IsPlay = SetupInfo.GetPlay() == "YES";
        SetupInfo.IsPlay1 = SetupInfo.GetPlay1() == "YES";
        if (SetupInfo.IsPlay1)
        {
            MainmenuAudioClip.Play();
        }
        else
        {
            MainmenuAudioClip.Stop();
        }

        //关卡结算按钮返回
        if (TuiTuBackType == 1)
        {
            m_UICarAttUpdate.Open();
        }
        else if (TuiTuBackType == 2)
        {
            m_UICarService.Open();
        }
        else if (TuiTuBackType == 3)
        {
            m_UIProp.Open();
        }
        else if (TuiTuBackType == 4)
        {
            m_UICarSkillInfo.OpenSkill();
        }
        TuiTuBackType = 0;
    }

    public void BomTransformMoveOut()
    {
        MoveBar(BomObj, BomPos + new Vector3(0, -400, 0));
    }

    public void BomTransformMoveBack()
    {
        MoveBar(BomObj, BomPos);
    }

    public void RightMoveOut()
    {
        MoveBar(RightObj, RightPos + new Vector3(400, 0, 0));
    }

    public void RightMoveBack()
    {
        MoveBar(RightObj, RightPos);
    }

    public void LeftMoveOut()
    {
        MoveBar(LeftObj, LeftPos + new Vector3(-400, 0, 0));
    }

    public void LeftMoveBack()
    {
        MoveBar(LeftObj, LeftPos);
    }

    void MoveBar(GameObject bar, Vector3 pos)
    {
        iTween.MoveTo(bar, iTween.Hash("target", bar, "time", 1.2f,
           "position", pos, "islocal", true));
    }

    //新手引导：买车界面里隐藏背景
    public void UIOnClick(GameObject go)
    {
        bgColliderObj.SetActive(false);
    }

    //新手引导：显示回背景
    public void UIBackShow(GameObject go)
    {
        bgColliderObj.SetActive(true);
    }
}
