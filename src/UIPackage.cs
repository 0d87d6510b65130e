/*
 * Runs a gift-package panel. Four buy buttons each send a purchase request to the Android
 * activity, and separate grant methods apply the rewards, mark the package as owned in
 * PackageInfo, and then either close the panel or re-lay out the packages still for sale. The
 * inspector Type decides which: Type 1 closes after a grant and plays the open animation, while
 * other values stay open and rearrange. Open and OnBackBtn toggle the shared UIGoldMall.IsOpen
 * flag and the top bar.
 */
using UnityEngine;

public class UIPackage : MonoBehaviour {
	
	
	public UIButton BackBtn;
	
	
	public UIButton BuyBtn1;
	public UIButton BuyBtn2;
	public UIButton BuyBtn3;
	public UIButton BuyBtn4;

    public int Type; // 0 是找玩家玩 1 是赛车结算

    /// <summary>
    /// Indexed by package number 0 to 3, matching the PackageInfo slots that PaiXun checks.
    /// </summary>
    public GameObject[] PackageObjs;

    /// <summary>
    /// Slot positions filled in order by PaiXun, so there must be at least as many entries as
    /// packages not yet owned.
    /// </summary>
    public Vector3[] PackagePOSs;
	
    public Animation OpenAnim;

    private AndroidJavaObject m_activity;

	void Start () {
	
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(BuyBtn1.gameObject).onClick = OnBuy1;
        UIEventListener.Get(BuyBtn2.gameObject).onClick = OnBuy2;
        UIEventListener.Get(BuyBtn3.gameObject).onClick = OnBuy3;
        UIEventListener.Get(BuyBtn4.gameObject).onClick = OnBuy4;

        AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
	}

    /// <summary>
    /// Next free slot index; reset to 0 at the start of each layout pass.
    /// </summary>
    public int PosID;
    /// <summary>
    /// Shows only packages whose PackageInfo value is 0 and packs them into consecutive slots. If
    /// package 1 is owned, packages 0, 2 and 3 go to PackagePOSs[0], [1] and [2]. Does nothing when
    /// Type is not 0.
    /// </summary>
    public void PaiXun()
    {
        PosID = 0;

        if (Type == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                if (PackageInfo.GetPackage(i) == 0)
                {
                    PackageObjs[i].transform.localPosition = PackagePOSs[PosID];
                    PackageObjs[i].SetActive(true);

                    PosID++;
                }
                else
                {
                    PackageObjs[i].SetActive(false);
                }
            }
        }
    }

    public static int OpenType; // 0 主场景  1 结算

    /// <summary>
    /// CPcode is set even when GameID matches neither branch and nothing is sent.
    /// </summary>
    public void OnBuy1(GameObject go)
    {
        
		UIManager.CPcode = "001";
		if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
		{
			m_activity.Call("U3dToAndroid","001,金币大礼包,3");

		}else if(UIManager.GameID == "DX")
		{
			m_activity.Call("U3dToAndroid","1,金币大礼包,3");
		}
        
    }

    /// <summary>
    /// Grants package 0 and stores 1 for it, which is what makes PaiXun hide it from then on.
    /// </summary>
    public void GoldPackage()
    {
        Hero.Instance.AddGold(8000);

        PackageInfo.SetPackage(0, 1);

        if (Type == 1)
        {
            OnBackBtn(BackBtn.gameObject);
        }
        else
        {
            PaiXun();
        }
    }

    public void OnBuy2(GameObject go)
    {

		UIManager.CPcode = "002";
		if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
		{
			m_activity.Call("U3dToAndroid","002,钻石大礼包,5");
			
		}else if(UIManager.GameID == "DX")
		{
			m_activity.Call("U3dToAndroid","2,钻石大礼包,5");
		}
    }

    public void GemPackage()
    {
        Hero.Instance.AddTcystal(100);
        PackageInfo.SetPackage(1, 1);
        if (Type == 1)
        {
            OnBackBtn(BackBtn.gameObject);
        }
        else
        {
            PaiXun();
        }
    }

    public void OnBuy3(GameObject go)
    {
		UIManager.CPcode = "003";
        if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
        {
            m_activity.Call("U3dToAndroid","003,豪华大礼包,10");
        }else if(UIManager.GameID == "DX")
        {
            m_activity.Call("U3dToAndroid","3,豪华大礼包,10");
        }
    }

    public void LuxuryPackage()
    {
        Hero.Instance.AddGold(20000);
        Hero.Instance.AddTcystal(200);
        PackageInfo.SetPackage(2, 1);

        if (Type == 1)
        {
            OnBackBtn(BackBtn.gameObject);
        }
        else
        {
            PaiXun();
        }
    }

    public void CarPackage()
    {
        // Car id 11 is stored in the car-colour tables at index id - 1, that is 10.
        int id = 11;

        Hero.Instance.AddGold(30000);
        Hero.Instance.AddTcystal(300);
        // The car is added and saved only once. If it is already owned, the gold and crystal are
        // still granted and the package is still marked bought.
        if (!Hero.Instance.HeroCarAttDic.ContainsKey(id))
        {
            // 奖励车 
            Hero.Instance.AddNewCar(id);

            // 车辆图片是否可以显示
            CarInof.SetCarColor(id - 1, 0, "YES");

            CarInof.SetCarColorType(id - 1, 0);

            // 修改存档
            UIDataPersist.SaveHeroCar();
        }
        else
        {
            Debug.Log("已经拥有了这辆车");
        }

        PackageInfo.SetPackage(3, 1);

        if (Type == 1)
        {
            OnBackBtn(BackBtn.gameObject);
        }
        else
        {
            PaiXun();
        }
    }

    public void OnBuy4(GameObject go)
    {
		UIManager.CPcode = "004";
        if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
        {
            m_activity.Call("U3dToAndroid", "004,车神大礼包,18");
        }
        else if (UIManager.GameID == "DX")
        {
            m_activity.Call("U3dToAndroid", "4,车神大礼包,18");
        }
    }

    /// <summary>
    /// Escape acts as the back button whenever the panel is active.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }

	/// <summary>
	/// Sets the shared OpenType from Type before activating. PaiXun runs after SetActive, so the
	/// layout is rebuilt every time the panel is shown.
	/// </summary>
	public void Open()
	{
        if (Type == 1)
        {
            OpenType = 1;
            OpenAnim.Play();
        }
        else
        {
            OpenType = 0;
        }                                

        UIGoldMall.IsOpen = true;
		gameObject.SetActive(true);
        PaiXun();
		
		UIManager.m_Instance.m_UITop.IsHidden(false);
	}
	/// <summary>
	/// The top bar is hidden only while the story-mode manager's object is inactive, so it stays up
	/// over story mode.
	/// </summary>
	void OnBackBtn(GameObject go)
	{
		UIGoldMall.IsOpen = false;
		if(!UIManager.m_Instance.m_storymodelsManager.gameObject.activeSelf)
		{
			UIManager.m_Instance.m_UITop.IsHidden(true);
		}
		gameObject.SetActive(false);
	}
}
