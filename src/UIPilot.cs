/*
 * Drives a pilot browser. PilotID indexes linghangyuanInfo.LHY_Info, whose '|'-separated records
 * give the name (field 0), an attribute list (field 2) and a gem price (field 3). Arrow buttons
 * step PilotID, refresh labels through UpdateUI and slide the icon strip with iTween. Buy spends
 * gems and marks the pilot bought, select stores it as the active pilot, and deselect stores -1.
 * Open shows a two-step tutorial until NewProcessInfo records it as done, then calls Init; closing
 * refreshes the top bar's pilot icon.
 */
using UnityEngine;

public class UIPilot : MonoBehaviour {
	
	
	public UIButton BackBtn;
	
	public UILabel[] Attribute;
	
	public UIButton LeftBtn;
	
	public UIButton RightBtn;
	
	public UILabel Name;
	
	public UISprite Icon;
	
	public UILabel JiaQian;
	
	public UIButton BuyBtn;
	
	public UIButton XZBtn;
	
	public UIButton XXBtn;
	
	public int PilotID;
	
	public int BuyJQ;

    /// <summary>
    /// Icon strip position for pilot 0; each later pilot shifts it 1394 units left, so pilot 3 sits
    /// at m_TopPos + (-4182, 0, 0).
    /// </summary>
    public Vector3 m_TopPos;

    public GameObject hongkuang;

    public GameObject lankuang;

    /// <summary>
    /// Resting positions of the two frames, captured in Start so that PilotDH can slide them out
    /// and KuanPos can bring them back.
    /// </summary>
    public Vector3 hongPos;
    public Vector3 lanPos;

    public GameObject NewProcessObj1;

    public GameObject NewProcessObj2;

    public UIButton NewProcessBtn1;
    public UIButton NewProcessBtn2;

	// Use this for initialization
	void Start () {
	
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(LeftBtn.gameObject).onClick = OnLeftBtn;
        UIEventListener.Get(RightBtn.gameObject).onClick = OnRightBtn;
        UIEventListener.Get(BuyBtn.gameObject).onClick = OnBuyBtn;
        UIEventListener.Get(XZBtn.gameObject).onClick = OnXZBtn;
        UIEventListener.Get(XXBtn.gameObject).onClick = OnXXBtn;

        UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1;
        UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2;

        hongPos = hongkuang.transform.localPosition;
        lanPos = lankuang.transform.localPosition;

	}

    private void OnNewProcessBtn1(GameObject go)
    {
        NewProcessObj1.SetActive(false);
        NewProcessObj2.SetActive(true);
    }

    /// <summary>
    /// Finishing the second tutorial step stores 1, so Open skips the tutorial from then on.
    /// </summary>
    private void OnNewProcessBtn2(GameObject go)
    {
        NewProcessObj2.SetActive(false);
        NewProcessInfo.SetJiaose_YX(1);
    }

	/// <summary>
	/// Buys only when GoldInfo.GetGem covers BuyJQ, the price parsed from the current record.
	/// Otherwise it opens the gold mall on page 2 and changes nothing.
	/// </summary>
	void OnBuyBtn (GameObject go) {
        if(GoldInfo.GetGem() >= BuyJQ)
		{
            if (SetupInfo.IsPlay)
            {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
			Hero.Instance.SubTcyStal(BuyJQ);
            linghangyuanInfo.SetPilotIsBuy(PilotID, "YES");
            UpdateUI();
		}
		else
		{
			
			UIManager.m_Instance.m_UIGoldMall.Open(2);
			
		}
	}
    
	void OnXZBtn (GameObject go) {
	    
        // Only a bought pilot can be made the active one.
        if(linghangyuanInfo.GetPilotIsBuy(PilotID) == "YES")
		{
            linghangyuanInfo.SetPilotID(PilotID);
            UpdateUI();
		}
	}
    
	void OnXXBtn (GameObject go) {
        
        // -1 means no pilot is active; Init shows pilot 0 in that case.
        linghangyuanInfo.SetPilotID(-1);
        UpdateUI();
        
	}
	/// <summary>
	/// Hides the arrow at each end of the range 0 to 4 and shows both in between. At an end only
	/// one arrow is touched, so the other keeps whatever state it had.
	/// </summary>
	void LeftRightBtnUpdate()
	{
		if(PilotID == 0)
        {
			LeftBtn.gameObject.SetActive(false);
		}
		else if(PilotID == 4)
		{
			RightBtn.gameObject.SetActive(false);
		}
		else 
		{
			LeftBtn.gameObject.SetActive(true);
			RightBtn.gameObject.SetActive(true);
		}
	}
    /// <summary>
    /// Keeping PilotID at or above 0 depends on the left arrow being hidden at 0.
    /// </summary>
    void OnLeftBtn(GameObject go)
    {
		PilotID--;
		LeftRightBtnUpdate();
        
        UpdateUI();

        PilotDH();
    }

    



    void OnRightBtn(GameObject go)
    {
		PilotID++;
		LeftRightBtnUpdate();
        UpdateUI();

        PilotDH();
    }

    

	void OnBackBtn(GameObject go)
	{
		UIGoldMall.IsOpen = false;
		UIManager.m_Instance.m_UITop.IsHidden(true);
        UIManager.m_Instance.m_UITop.SetPilotIcon();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Starts on the active pilot, or on pilot 0 when none is chosen, and fills the same labels as
	/// UpdateUI. It also snaps the icon strip into place without animation, and re-enables both
	/// arrows before LeftRightBtnUpdate hides the one at an end.
	/// </summary>
	public void Init()
	{
		PilotID = linghangyuanInfo.GetPilotID();
		if(PilotID == -1)
		  PilotID = 0;  
		
		string[] val = linghangyuanInfo.LHY_Info[PilotID].Split('|');
		Name.text = val[0];
		BuyJQ = int.Parse(val[3]);
		
		// Holds up to three "type:value" pairs separated by commas. For example, "1:3,5:2" gives
		// the type-1 text ending "+3S" and the type-5 text ending "X2", and the third label is set
		// to an empty string.
		string[] att = val[2].Split(',');
		for(int i = 0 ; i < 3 ; i++)
		{
			if(att.Length > i)
			{
				Attribute[i].text = GetMiaoShu(int.Parse(att[i].Split(':')[0]),att[i].Split(':')[1]);
			}
			else
			{
				Attribute[i].text = GetMiaoShu(0,string.Empty);
			}
		}
		
		JiaQian.text = "招募驾驶员:" + BuyJQ + "钻"; 
		
		// A bought pilot hides the price and buy button, then shows deselect if it is active and
		// select otherwise. An unbought pilot shows only the price and buy button.
		if(linghangyuanInfo.GetPilotIsBuy(PilotID) == "YES")
		{
			BuyBtn.gameObject.SetActive(false);
			JiaQian.gameObject.SetActive(false);
			if(linghangyuanInfo.GetPilotID() == PilotID)
			{
				XXBtn.gameObject.SetActive(true);
				XZBtn.gameObject.SetActive(false);
			}
			else
			{
				XXBtn.gameObject.SetActive(false);
				XZBtn.gameObject.SetActive(true);
			}
		}
		else
		{
			JiaQian.gameObject.SetActive(true);
			BuyBtn.gameObject.SetActive(true);
			XXBtn.gameObject.SetActive(false);
			XZBtn.gameObject.SetActive(false);
		}
        
        Icon.gameObject.transform.localPosition = new Vector3(-1394 * PilotID,0,0) + m_TopPos;
		LeftBtn.gameObject.SetActive(true);
		RightBtn.gameObject.SetActive(true);
		LeftRightBtnUpdate();
	}
    

	/// <summary>
	/// Maps attribute types 1 to 8 to label text with the value appended: types 1 to 3 add "S",
	/// types 4 and 6 to 8 add "%", and type 5 puts "X" in front. Any other type, including the 0
	/// used for empty slots, returns an empty string.
	/// </summary>
	string GetMiaoShu(int type ,string value)
	{
        if (type == 1)
        {
            return "超级加速道具时长 +" + value + "S";
        }
        else if (type == 2)
        {
            return "吸铁石道具时长 +" + value + "S";
        }
        else if (type == 3)
        {
            return "初始油量增加 +" + value + "S";
        }
        else if (type == 4)
        {
            return "结算总分增加 +" + value + "%";
        }
        else if (type == 5)
        {
            return "结算金币倍率 X" + value;
        }
        else if (type == 6)
        {
            return "赛车最高速 +" + value + "%";
        }
        else if (type == 7)
        {
            return "赛车加速性 +" + value + "%";
        }
        else if (type == 8)
        {
            return "赛车超车性 +" + value + "%";
        }
		return string.Empty;
	}

    /// <summary>
    /// Returns both frames to the positions saved in Start; Invoke calls it once the 0.25 s
    /// slide-out has finished.
    /// </summary>
    void KuanPos()
    {
        iTween.MoveTo(hongkuang.gameObject, iTween.Hash("target", hongkuang, "time", 0.25f, "position", hongPos,"islocal", true));
        iTween.MoveTo(lankuang.gameObject, iTween.Hash("target", lankuang, "time", 0.25f, "position", lanPos, "islocal", true));         
    }
    // 飞机动画
    void PilotDH()
    {
        // The icon slides over 0.5 s to the same offset Init uses. Meanwhile the red frame moves
        // 400 left and the blue one 630 right over 0.25 s, and KuanPos then moves them back.
        iTween.MoveTo(Icon.gameObject, iTween.Hash("target", Icon.gameObject, "time", 0.5f, "position", m_TopPos + new Vector3(-1394 * PilotID, 0, 0), "islocal", true));
        iTween.MoveTo(hongkuang.gameObject, iTween.Hash("target", hongkuang, "time", 0.25f, "position", hongPos + new Vector3(-400, 0, 0), "islocal", true));
        iTween.MoveTo(lankuang.gameObject, iTween.Hash("target", lankuang, "time", 0.25f, "position", lanPos + new Vector3(630, 0, 0), "islocal", true));
        Invoke("KuanPos", 0.25f);       
    }

    /// <summary>
    /// Repeats Init's label and button logic for the current PilotID without resetting it or moving
    /// the icon. It is called after stepping, buying, selecting or deselecting.
    /// </summary>
    public void UpdateUI()
    {
		string[] val = linghangyuanInfo.LHY_Info[PilotID].Split('|');
		Name.text = val[0];
		BuyJQ = int.Parse(val[3]);
		
		string[] att = val[2].Split(',');
		for(int i = 0 ; i < 3 ; i++)
		{
			if(att.Length > i)
			{
				Attribute[i].text = GetMiaoShu(int.Parse(att[i].Split(':')[0]),att[i].Split(':')[1]);
			}
			else
			{
				Attribute[i].text = GetMiaoShu(0,string.Empty);
			}
		}
		
		JiaQian.text = "招募驾驶员:" + BuyJQ + "钻"; 
		
		if(linghangyuanInfo.GetPilotIsBuy(PilotID) == "YES")
		{
			BuyBtn.gameObject.SetActive(false);
			JiaQian.gameObject.SetActive(false);
			if(linghangyuanInfo.GetPilotID() == PilotID)
			{
				XXBtn.gameObject.SetActive(true);
				XZBtn.gameObject.SetActive(false);
			}
			else
			{
				XXBtn.gameObject.SetActive(false);
				XZBtn.gameObject.SetActive(true);
			}
		}
		else
		{
			JiaQian.gameObject.SetActive(true);
			BuyBtn.gameObject.SetActive(true);
			XXBtn.gameObject.SetActive(false);
			XZBtn.gameObject.SetActive(false);
		}       
        
    }

	/// <summary>
	/// Init runs before the panel is activated, so the labels are already filled when it appears.
	/// </summary>
	public void Open()
	{
        if(NewProcessInfo.GetJiaose_YX() == 0)
        {
            NewProcessObj1.SetActive(true);
         }
		UIGoldMall.IsOpen = true;
		UIManager.m_Instance.m_UITop.IsHidden(false);
		Init();
		gameObject.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// Escape acts as the back button while the panel is active.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackBtn(BackBtn.gameObject);
		}
	}
}
