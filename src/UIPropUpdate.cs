/*
 * Upgrade row for one prop. PropID selects an entry in PropInfo.PropUpdate, a "times|prices"
 * string of two comma-separated lists indexed by level 0 to 5. UpdateUI reads the stored level,
 * shows the current time, next time and upgrade price, and lights the level pips through
 * SetUpdatePrice. The upgrade button spends gems and raises the level by one, while the max button
 * sets level 5 directly.
 */
using UnityEngine;

public class UIPropUpdate : MonoBehaviour {
	
    public GameObject[] UpdatePropImage;

    public GameObject[] NextUpdatePropImage;

    public UIButton MaxBtn;

    public UIButton UpdateBtn;

    public UILabel UpdateGold_lb;

    public GameObject MaxBtnMax;
    public int PropID;
	
	public int UpdateGold;  // 升级当前等级价格
	
	/// <summary>
	/// Level cached by the last UpdateUI; OnUpdateBtn writes this value plus one.
	/// </summary>
	int lv ;
	
	public UILabel Timelb;//显示当前等级时间
	
	public UILabel NextTimelb;//显示下一等级时间
	
	public ParticleSystem Update_sys;
	// Use this for initialization
	void Start () {
        UIEventListener.Get(UpdateBtn.gameObject).onClick = OnUpdateBtn;
        UIEventListener.Get(MaxBtn.gameObject).onClick = OnMaxBtn;
        MaxBtn.gameObject.SetActive(false);
        UpdateUI();
	}

    public void OnUpdateBtn(GameObject go)
    {
        // With too few gems the level is untouched and the gold mall opens on page 2.
        if(GoldInfo.GetGem() >= UpdateGold)
		{
            if (SetupInfo.IsPlay)
            {
                UIManager.m_Instance.UpdateAudioClip.Play();
            }
			Hero.Instance.SubTcyStal(UpdateGold);
            PropInfo.SetPropLv(PropID, lv + 1);
            UpdateUI();
			Update_sys.Play();
		}
		else
		{
			
			UIManager.m_Instance.m_UIGoldMall.Open(2);
			
		}
    }

    public void OnMaxBtn(GameObject go)
    {
        // Jumps straight to level 5 with no gem check; the button is hidden in Start.
        PropInfo.SetPropLv(PropID, 5);
		
		Update_sys.Play();
        UpdateUI();
    }


    public void UpdateUI()
    {

        string[] updatetime = PropInfo.PropUpdate[PropID].Split('|');

        string[] prices = updatetime[1].Split(',');

        string[] time = updatetime[0].Split(',');

        // Both lists need an entry for every level up to 5. For example, level 2 shows time[2] and
        // prices[2], plus "> " followed by time[3] and "S".
        lv = PropInfo.GetPropLv(PropID);

        UpdateGold_lb.text = prices[lv];

        UpdateGold = int.Parse(prices[lv]);

        // Runs before MaxBtnMax is toggled below, so SetUpdatePrice sees the max marker as it was
        // after the previous refresh.
        SetUpdatePrice(lv);

        Timelb.text = "" + time[lv] + "S";

        if (lv >= 5)
        {
            UpdateBtn.gameObject.SetActive(false);
            MaxBtnMax.SetActive(true);
            NextTimelb.gameObject.SetActive(false);
        }
        else
        {
            UpdateBtn.gameObject.SetActive(true);
            MaxBtnMax.SetActive(false);
            NextTimelb.gameObject.SetActive(true);
            NextTimelb.text = "> " + time[lv + 1] + "S";
        }

    }

    /// <summary>
    /// The parameter is the level, not a price. Pips below it show filled, and the pip at that
    /// level shows as next unless the max marker is active. For example, level 2 fills pips 0 and 1
    /// and marks pip 2 as next.
    /// </summary>
    public void SetUpdatePrice(int price)
    {
        for (int i = 0; i < 5; i++)
        {
            if (i >= price)
            {
                UpdatePropImage[i].SetActive(false);

                if (MaxBtnMax.activeSelf)
                {
                    NextUpdatePropImage[i].SetActive(false);
                }
                else if (i == price)
                {
                    NextUpdatePropImage[i].SetActive(true);
                }
                else
                {
                    NextUpdatePropImage[i].SetActive(false);
                }


            }
            else
            {
                UpdatePropImage[i].SetActive(true);
                NextUpdatePropImage[i].SetActive(false);
            }

        }
    }
}
