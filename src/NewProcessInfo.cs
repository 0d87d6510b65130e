/*
 * Keeps tutorial progress in PlayerPrefs: the NewProcess1 stage, plus one int per named guide such
 * as Jiaose_YX or ShangCheng_YX. Awake seeds stage 0 on first launch, shows the tutorial root and
 * sets the static starting panel index that NewProcess reads. Each guide getter writes 0 on its
 * first read, so the key exists afterwards.
 */
using UnityEngine;

public class NewProcessInfo : MonoBehaviour {
    /// <summary>
    /// This index is static, so NewProcess and this class share it and it persists across scene
    /// loads within a session; Awake and NewProcess.Start both set it from the saved stage.
    /// </summary>
    public static int NewProcessID=0;
    public GameObject RootNewProcess;
	// Use this for initialization
	void Awake () {

        // Seeding 0 makes a first launch start at panel 0.
        if (!PlayerPrefs.HasKey("NewProcess1"))
        {
            SetNewProcess1(0);
        }

        // Stages 0 to 3 map to panels 0, 4, 10 and 14 and show the root. Any other value, such as
        // the -1 NewProcess saves at the end, leaves the root as in the scene and NewProcessID
        // unchanged.
        if (GetNewProcess1() == 0)
        {
            RootNewProcess.SetActive(true);
            NewProcessInfo.NewProcessID = 0;
        }
        else if (GetNewProcess1() == 1)
        {
            RootNewProcess.SetActive(true);
            NewProcessInfo.NewProcessID = 4;
        }
        else if (GetNewProcess1() == 2)
        {
            RootNewProcess.SetActive(true);
            NewProcessInfo.NewProcessID = 10;
        }
        else if (GetNewProcess1() == 3)
        {
            RootNewProcess.SetActive(true);
            NewProcessInfo.NewProcessID = 14;
        }
	}

    /// <summary>
    /// 设置新手引导
    /// </summary>
    /// <param name="id"></param>
    public static void SetNewProcess1(int id)
    {
        PlayerPrefs.SetInt("NewProcess1", id);
    }

    /// <summary>
    /// 获取新手引导
    /// </summary>
    /// <returns></returns>
    public static int GetNewProcess1()
    {
        // PlayerPrefs.GetInt returns 0 for a key never written, which matches the first-launch
        // stage.
        return PlayerPrefs.GetInt("NewProcess1");
    }

    /// <summary>
    /// 设置对应的小游戏（角色）1 选择角色引导
    /// </summary>
    /// <param name="id"></param>
    public static void SetJiaose_YX(int id)
    {
        PlayerPrefs.SetInt("Jiaose_YX", id);       
    }
	
    /// <summary>
    /// 获取对应的小游戏（角色）1 对应的小游戏状态
    /// </summary>
    /// <returns></returns>
    public static int GetJiaose_YX()
    {
        // The value read is 0 either way, since GetInt returns 0 for a missing key; the write only
        // makes HasKey true from then on.
        if (!PlayerPrefs.HasKey("Jiaose_YX"))
        {
            SetJiaose_YX(0);
        }
        return PlayerPrefs.GetInt("Jiaose_YX");
    }

    /// <summary>
    /// 设置对应的小游戏（汽车装备）2 对应的小游戏状态
    /// </summary>
    /// <param name="id"></param>
    public static void SetCarZB_YX(int id)
    {
        PlayerPrefs.SetInt("CarZB_YX", id); 
    }

    /// <summary>
    /// 获取对应的小游戏（汽车装备）2 对应的小游戏状态
    /// </summary>
    /// <returns></returns>
    public static int GetCarZB_YX()
    {
        if (!PlayerPrefs.HasKey("CarZB_YX"))
        {
            SetCarZB_YX(0);
        }
        return PlayerPrefs.GetInt("CarZB_YX"); 
    }

    /// <summary>
    /// 设置对应的小游戏（技能）3 对应的小游戏状态
    /// </summary>
    /// <param name="id"></param>
    public static void SetXingNeng_YX(int id)
    {
        PlayerPrefs.SetInt("XingNeng_YX", id);  
    }
    /// <summary>
    /// 获取对应的小游戏（技能）3 对应的小游戏状态
    /// </summary>
    /// <returns></returns>
    public static int GetXingNeng_YX()
    {
        if (!PlayerPrefs.HasKey("XingNeng_YX"))
        {
            SetXingNeng_YX(0);
        }
        return PlayerPrefs.GetInt("XingNeng_YX");
    }

    /// <summary>
    /// 设置对应的小游戏（招新队员）4 对应的小游戏状态
    /// </summary>
    /// <param name="id"></param>
    public static void SetZhaoXing_YX(int id)
    {
        PlayerPrefs.SetInt("ZhaoXing_YX", id);
    }

    /// <summary>
    /// Follows the same pattern as the other guide getters: it creates the key with 0 on first
    /// read, then returns the stored value.
    /// </summary>
    public static int GetZhaoXing_YX()
    {
        if (!PlayerPrefs.HasKey("ZhaoXing_YX"))
        {
            SetZhaoXing_YX(0);
        }
        return PlayerPrefs.GetInt("ZhaoXing_YX");
    }


    /// <summary>
    /// 设置对应的小游戏（召唤引导）5 对应的小游戏状态
    /// </summary>
    /// <param name="id"></param>
    public static void SetZhaoHuan_YX(int id)
    {
        PlayerPrefs.SetInt("ZhaoHuan_YX", id);
    }

    public static int GetZhaoHuan_YX()
    {
        if (!PlayerPrefs.HasKey("ZhaoHuan_YX"))
        {
            SetZhaoHuan_YX(0);
        }
        return PlayerPrefs.GetInt("ZhaoHuan_YX");
    }

    /// <summary>
    /// 设置对应的小游戏（每日任务）6 对应的小游戏状态
    /// </summary>
    /// <param name="id"></param>
    public static void SetMRRW_YX(int id)
    {
        PlayerPrefs.SetInt("MRRW_YX", id);
    }

    public static int GetMRRW_YX()
    {
        if (!PlayerPrefs.HasKey("MRRW_YX"))
        {
            SetMRRW_YX(0);
        }
        return PlayerPrefs.GetInt("MRRW_YX");
    }

    /// <summary>
    /// 设置对应的小游戏（商城）7 对应的小游戏状态
    /// </summary>
    /// <param name="id"></param>
    public static void SetShangCheng_YX(int id)
    {
        PlayerPrefs.SetInt("ShangCheng_YX", id);
    }

    public static int GetShangCheng_YX()
    {
        if (!PlayerPrefs.HasKey("ShangCheng_YX"))
        {
            SetShangCheng_YX(0);
        }
        return PlayerPrefs.GetInt("ShangCheng_YX");
    }

    /// <summary>
    /// 设置那阿个 未完成的引导
    /// </summary>
    /// <param name="id"></param>
    public static void SetWJ_YX(int id)
    {
        PlayerPrefs.SetInt("WJ_YX", id);
    }

    public static int GetWJ_YX()
    {
        if (!PlayerPrefs.HasKey("WJ_YX"))
        {
            SetWJ_YX(0);
        }
        return PlayerPrefs.GetInt("WJ_YX");
    }
}
