/*
 * Shop panel for three consumable props bought with gems. Each buy button checks the gem balance,
 * subtracts a fixed cost, adds a fixed count to PropInfo under the string key "0", "1" or "2", and
 * refreshes the count labels. With too few gems it opens the gold mall on page 2 instead. Open
 * shows a two-step tutorial until NewProcessInfo marks it done, refreshes the counts, and sets the
 * shared UIGoldMall.IsOpen flag and top bar; back or Escape reverses this.
 */
using UnityEngine;

public class UIProp : MonoBehaviour {
	
	public UILabel[] PropNum;
	
	public UIButton PropBuy1;
	
	public UIButton PropBuy2;
	
	public UIButton PropBuy3;
	
	public UIButton BackBtn;

    public GameObject NewProcessObj1;

    public GameObject NewProcessObj2;

    public UIButton NewProcessBtn1;
    public UIButton NewProcessBtn2;

    public UIPropUpdate[] m_UIPropUpdate;
	// Use this for initialization
	void Start () {
	
        UIEventListener.Get(PropBuy1.gameObject).onClick = OnPropBuy1;
        UIEventListener.Get(PropBuy2.gameObject).onClick = OnPropBuy2;
        UIEventListener.Get(PropBuy3.gameObject).onClick = OnPropBuy3;
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;

        UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1;
        UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2;
	}

    /// <summary>
    /// The first tutorial step only hands over to the second; nothing is stored until the second is
    /// dismissed.
    /// </summary>
    private void OnNewProcessBtn1(GameObject go)
    {
        NewProcessObj1.SetActive(false);
        NewProcessObj2.SetActive(true);
    }

    /// <summary>
    /// Stores 1 so that Open no longer shows the tutorial.
    /// </summary>
    private void OnNewProcessBtn2(GameObject go)
    {
        NewProcessObj2.SetActive(false);
        NewProcessInfo.SetShangCheng_YX(1);
    }

	void OnBackBtn(GameObject go)
	{
		UIGoldMall.IsOpen = false;
		UIManager.m_Instance.m_UITop.IsHidden(true);
		gameObject.SetActive(false);
	}
    void OnPropBuy1(GameObject go)
    {
        // Prop 0 costs 10 gems for 5, prop 1 costs 15 for 8, and prop 2 costs 20 for 5. With 12
        // gems only this first purchase succeeds, leaving 2.
        if (GoldInfo.GetGem() >= 10)
        {
            if (SetupInfo.IsPlay)
            {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
            Hero.Instance.SubTcyStal(10);
            PropInfo.SetPropNum("0", PropInfo.GetPropNum("0") + 5);
            UpdateNum();
        }
        else
        {

            UIManager.m_Instance.m_UIGoldMall.Open(2);
        }
    }
	void OnPropBuy2(GameObject go)
    {
        if (GoldInfo.GetGem() >= 15)
        {
            if (SetupInfo.IsPlay)
            {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
            Hero.Instance.SubTcyStal(15);
            PropInfo.SetPropNum("1", PropInfo.GetPropNum("1") + 8);
            UpdateNum();
        }
        else
        {

            UIManager.m_Instance.m_UIGoldMall.Open(2);
        }
    }
	void OnPropBuy3(GameObject go)
    {
        if (GoldInfo.GetGem() >= 20)
        {
            if (SetupInfo.IsPlay)
            {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
            Hero.Instance.SubTcyStal(20);
            PropInfo.SetPropNum("2", PropInfo.GetPropNum("2") + 5);
            UpdateNum();
        }
        else
        {

            UIManager.m_Instance.m_UIGoldMall.Open(2);
        }
    }

    /// <summary>
    /// Label i shows the PropInfo count for key i as text, so the order of PropNum must follow keys
    /// 0, 1, 2.
    /// </summary>
    public void UpdateNum()
    {
        for (int i = 0; i < PropNum.Length; i++)
        {
            PropNum[i].text = string.Empty + PropInfo.GetPropNum(string.Empty + i);
        }
    }
	// Update is called once per frame
	void Update () {
        // Escape acts as the back button while the panel is active.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
	}

    /// <summary>
    /// Counts are re-read on every open, so changes made elsewhere show up.
    /// </summary>
    public void Open()
    {
        if (NewProcessInfo.GetShangCheng_YX() == 0)
        {
            NewProcessObj1.SetActive(true);
        }
        UIGoldMall.IsOpen = true;
        UpdateNum();
        UIManager.m_Instance.m_UITop.IsHidden(false);
        gameObject.SetActive(true);
    }
}
