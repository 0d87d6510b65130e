/*
 * Summon panel offering a gem-paid draw and a gold-paid draw. Each draw pays, sets
 * SummonManager.LV, swaps the menu for the summon animation and loads the Summon scene additively,
 * or opens the mall when funds are short. A two-step guide shows on Open until its last step
 * stores SetZhaoHuan_YX(1).
 */
using UnityEngine;

public class UISummon : MonoBehaviour
{
    public UIButton BackBtn;
    public UIButton SeniorBtn;
    public UIButton PrimaryBtn;

    public GameObject NewProcessObj1;
    public GameObject NewProcessObj2;
    public UIButton NewProcessBtn1;
    public UIButton NewProcessBtn2;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(SeniorBtn.gameObject).onClick = OnSeniorBtn;
        UIEventListener.Get(PrimaryBtn.gameObject).onClick = OnPrimaryBtn;
        UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1;
        UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2;
    }

    private void OnNewProcessBtn1(GameObject go)
    {
        NewProcessObj1.SetActive(false);
        // Step 1 only passes to step 2; nothing is stored until step 2 is closed.
        NewProcessObj2.SetActive(true);
    }
    private void OnNewProcessBtn2(GameObject go)
    {
        NewProcessObj2.SetActive(false);
        // Storing 1 stops Open from showing the guide again, since Open shows it only while the
        // stored value is 0.
        NewProcessInfo.SetZhaoHuan_YX(1);
    }

    private void OnSeniorBtn(GameObject go)
    {
        // Costs 50 gems; with fewer, the mall opens on tab 2, the same tab the top bar's gem
        // button uses.
        if (GoldInfo.GetGem() >= 50)
        {
            if (SetupInfo.IsPlay == true)
            {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
            if (SetupInfo.IsPlay == true)
            {
                UIManager.m_Instance.CJAudioClip.Play();
            }
        	// The draw kind is passed through the static SummonManager.LV: "gaoji" here and
        	// "chuji" in the gold draw.
        	SummonManager.LV = "gaoji";
            Hero.Instance.SubTcyStal(50);
            UIManager.m_Instance.LEVELMODEL.SetActive(false);
            UIManager.m_Instance.SummonObj.SetActive(true);
            UIManager.m_Instance.SummoAnim.gameObject.SetActive(true);
            UIManager.m_Instance.SummoAnim.Play("001");
            Zuanquan.isPlay = true;
            UIManager.m_Instance.m_UITop.gameObject.SetActive(false);
            // The top bar object and this panel are deactivated directly rather than through
            // IsHidden.
            gameObject.SetActive(false);
			
            // Each draw adds one to the "choujiang" achievement count and to the CJNum counter;
            // for example, a CJNum of 3 becomes 4.
            AchievementInfo.SetAchievement("choujiang", AchievementInfo.GetAchievement("choujiang") + 1);
            int CJNumber = choujiangInfo.GetCJNum() + 1;
            choujiangInfo.SetCJNum(CJNumber);
			
            // Additive loading keeps the current scene's objects alive while the Summon scene's
            // objects are added.
            Application.LoadLevelAdditive("Summon");
		}
        else {
            UIManager.m_Instance.m_UIGoldMall.Open(2);
        }
    }

    private void OnPrimaryBtn(GameObject go)
    {
        // Costs 2000 gold; with less, the mall opens on tab 1, as the top bar's gold button does.
        if (GoldInfo.GetGold() >= 2000)
        {

            if (SetupInfo.IsPlay == true)
            {
                UIManager.m_Instance.BuyAudioClip.Play();
            }
            if (SetupInfo.IsPlay == true)
            {
                UIManager.m_Instance.CJAudioClip.Play();
            }
            SummonManager.LV = "chuji";
            Hero.Instance.SubGold(2000);
            UIManager.m_Instance.LEVELMODEL.SetActive(false);
            UIManager.m_Instance.SummonObj.SetActive(true);
            UIManager.m_Instance.SummoAnim.gameObject.SetActive(true);
            UIManager.m_Instance.SummoAnim.Play("001");
            Zuanquan.isPlay = true;
            UIManager.m_Instance.m_UITop.gameObject.SetActive(false);
            gameObject.SetActive(false);
			
            AchievementInfo.SetAchievement("choujiang", AchievementInfo.GetAchievement("choujiang") + 1);
            int CJNumber = choujiangInfo.GetCJNum() + 1;
            choujiangInfo.SetCJNum(CJNumber);
			
            Application.LoadLevelAdditive("Summon");
        }
        else {
            UIManager.m_Instance.m_UIGoldMall.Open(1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }

    public void Open()
    {
        if (NewProcessInfo.GetZhaoHuan_YX() == 0)
        {
            NewProcessObj1.SetActive(true);
        }
        UIGoldMall.IsOpen = true;
        gameObject.SetActive(true);
        UIManager.m_Instance.m_UITop.IsHidden(false);
    }

    private void OnBackBtn(GameObject go)
    {
        UIGoldMall.IsOpen = false;
        UIManager.m_Instance.m_UITop.IsHidden(true);
        gameObject.SetActive(false);
    }
}
