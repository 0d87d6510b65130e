/*
 * Drives the car upgrade screen. Open reads the selected car's record from CarInof.CarAttribute,
 * fills the header labels and CarGrade, shows the screen and refreshes the three
 * UICarAttUpdateItem rows. Records are '|'-separated strings indexed by m_currentID - 1: field 0
 * is the grade letter that CarGrade keeps, fields 4 to 6 are comma-separated cost lists whose
 * lengths define the maximum grades, and field 13 is the text shown in the cost label. Grades are
 * saved through CarInof.SetCarGrade and reread by the rows, so each change here is followed by
 * UpdateUI on the affected rows. The one-tap max button sends a request through the Android
 * activity captured in Start.
 */
using UnityEngine;
using System;

public class UICarAttUpdate : MonoBehaviour
{
    public GameObject m_updateAttView;
    public UICarAttUpdateItem m_maxSpeed;
    public UICarAttUpdateItem m_accelerate;
    public UICarAttUpdateItem m_capacity;
    public UILabel m_UpdateGold_lb;
    public UICarAttribute m_attribute;
    [HideInInspector]
    public bool m_isAttActive;
    public int m_AttID = 0;//用来区分玩家点击的是那种属性的升级
	public UIButton BackBtn;
    public GameObject m_btnMax;
    public UILabel m_Max_lb;
    public UILabel MaxNum;
    public UILabel Tag1;
    public UILabel Tag2;
    public UILabel Tag3;
    public UISprite CarLVUI;
    public GameObject OneMaxBtn;
    public UIButton BuyCar;
    public GameObject NewProcessObj1;
    public GameObject NewProcessObj2;
    public UIButton NewProcessBtn1;
    public UIButton NewProcessBtn2;
    public ParticleSystem MaxUpdate_sys;
    public string CarGrade;
    private AndroidJavaObject m_activity;

    // Use this for initialization
    void Start()
    {
        // Fetches the running Android activity through the UnityPlayer class. OnClickMax1 calls
        // into it, so Start must have run before that button is clicked.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        RegisterClickEvt();

        UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1;
        UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2;

		UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(BuyCar.gameObject).onClick = OnBuyCar;
    }

    // Update is called once per frame
    void Update()
    {
		// The Escape key takes the same path as the back button, checked every frame while this
		// object is active.
		if (Input.GetKeyDown(KeyCode.Escape))   //按下Esc键
		{
			OnBackBtn(BackBtn.gameObject);
		}
    }

    private void OnNewProcessBtn1(GameObject go)
    {
        NewProcessObj1.SetActive(false);
        NewProcessObj2.SetActive(true);
    }

    private void OnNewProcessBtn2(GameObject go)
    {
        NewProcessObj2.SetActive(false);
        // The second step closes the prompt and sets the flag to 1, so Open no longer shows the
        // first step on later visits.
        NewProcessInfo.SetXingNeng_YX(1);
    }

    private void OnBuyCar(GameObject go)
    {
        gameObject.SetActive(false);
        UIManager.m_Instance.m_UICarService.Open(); 
    }

	private void OnBackBtn(GameObject go)
	{
        // Undoes what Open set, clearing UIGoldMall.IsOpen and calling IsHidden(true) where Open
        // called IsHidden(false).
        UIGoldMall.IsOpen = false;
		gameObject.SetActive(false);
        UIManager.m_Instance.m_UITop.IsHidden(true);
	}

    public void Open()
    {
        if (NewProcessInfo.GetXingNeng_YX() == 0)
        {
            NewProcessObj1.SetActive(true);
        }

        UIManager.m_Instance.m_UITop.IsHidden(false);
        UIGoldMall.IsOpen = true;

        // m_currentID is 1-based, so car 1 reads record 0.
        int ID = Hero.Instance.m_currentID - 1;
        string[] Array = CarInof.CarAttribute[ID].Split('|');
        Tag1.text = Array[9];
        CarLVUI.spriteName = Array[0];
        CarGrade = Array[0];
        MaxNum.text = "花费 : " + Array[13] + "元";

        // The screen is activated before the rows refresh, and the rows' IsUpdateMax reads
        // CarGrade, which is set just above.
        gameObject.SetActive(true);

        m_maxSpeed.UpdateUI();
        m_accelerate.UpdateUI();
        m_capacity.UpdateUI();
    }

    //测试用的一键升满代码
    public void CarBuyMax()
    {
        int currentID = Hero.Instance.m_currentID;
        string[] Carlist = CarInof.CarAttribute[currentID - 1].Split('|');
        string[] speedList = Carlist[4].Split(',');
        string[] acceleList = Carlist[5].Split(',');
        string[] capacityList = Carlist[6].Split(',');
        // Setting each grade to its cost list length is exactly what UpdateUI treats as maxed. For
        // example, with a speed cost list of 3 entries, the speed grade becomes 3.
        CarInof.SetCarGrade(currentID, speedList.Length, acceleList.Length, capacityList.Length);

        m_maxSpeed.UpdateUI();
        m_accelerate.UpdateUI();
        m_capacity.UpdateUI();

        MaxUpdate_sys.Play();
    }

    /// <summary>
    /// Picks the request by CarGrade, stores the matching code in UIManager.CPcode and sends a
    /// comma-separated string to the activity's U3dToAndroid. The 'LT' and 'YD' IDs use a
    /// zero-padded code such as '016', while 'DX' uses '16'. Any other grade or game ID sends
    /// nothing.
    /// </summary>
    void OnClickMax1(GameObject target)
    {
        if (CarGrade == "C")
        {
            UIManager.CPcode = "016";
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
            {
                m_activity.Call("U3dToAndroid", "016," + "C"+ "级一键满级,3");
            }
            else if (UIManager.GameID == "DX")
            {
                m_activity.Call("U3dToAndroid", "16," + "C" + "级一键满级,3");
            }
        }
        else if (CarGrade == "B")
        {
            UIManager.CPcode = "017";
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
            {
                m_activity.Call("U3dToAndroid", "017," + "B" + "级一键满级,6");
            }
            else if (UIManager.GameID == "DX")
            {
                m_activity.Call("U3dToAndroid", "17," + "B" + "级一键满级,6");
            }
        }
        else if (CarGrade == "A")
        {
            UIManager.CPcode = "018";
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
            {
                m_activity.Call("U3dToAndroid", "018," + "A" + "级一键满级,10");
            }
            else if (UIManager.GameID == "DX")
            {
                m_activity.Call("U3dToAndroid", "18," + "A" + "级一键满级,10");
            }
        }
        else if (CarGrade == "S")
        {
            UIManager.CPcode = "019";
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
            {
                m_activity.Call("U3dToAndroid", "019," + "S" + "级一键满级,18");
            }
            else if (UIManager.GameID == "DX")
            {
                m_activity.Call("U3dToAndroid", "19," + "S" + "级一键满级,18");
            }
        }
    }
    void OnDisable()
    {
        m_isAttActive = false;
    }
    private void RegisterClickEvt()
    {
        UIEventListener.Get(m_btnMax).onClick = OnClickMax1;
    }
    private void CancelUpdateGold(GameObject target)
    {
    }
    private void CancelUpdateTcys(GameObject target)
    {
    }
    private void ConfirmUpdateGold(GameObject target)
    {

        // Reads the current three grades from CarInof, raises only the one picked by m_AttID, and
        // writes all three back so the others keep their values.
        int currentID = Hero.Instance.m_currentID;
        string[] AttGrade = CarInof.GetCarGrade(currentID).Split(',');//1,0,0
        string[] Att = CarInof.CarAttribute[currentID - 1].Split('|');//C,2,3,4
        int speed = int.Parse(AttGrade[0]);
        int accle = int.Parse(AttGrade[1]);
        int Capat = int.Parse(AttGrade[2]);

        // Only 1 (speed), 2 (acceleration) and 3 (capacity) act; any other m_AttID leaves every
        // grade unchanged.
        if (m_AttID == 1)
        {
            speed++;
            CarInof.SetCarGrade(currentID, speed, accle, Capat);
            m_maxSpeed.UpdateUI();
        }
        else if (m_AttID == 2)
        {
            accle++;
            CarInof.SetCarGrade(currentID, speed, accle, Capat);
            m_accelerate.UpdateUI();
        }
        else if (m_AttID == 3)
        {
            Capat++;
            CarInof.SetCarGrade(currentID, speed, accle, Capat);
            m_capacity.UpdateUI();
        }
    }
    private void ConfirmUpdateTcys(GameObject target)
    {
    }

    public void LoadCarAttribute()
    {
    }
}
