/*
 * Runs one summon round and lets the player repeat it or leave. The static LV, set before this
 * object starts, selects chuji or gaoji, and Start rolls each SummonInfo slot on its own, shows
 * the reward and credits it at once to Hero, PropInfo or the car data. Both roll paths share a
 * top-tier rule: tier 6 pays only when choujiangInfo's counter is at least 5, and then resets it;
 * otherwise it falls back to tier 0. OnRepeatBtn charges for another round, raises that counter
 * and loads the Summon scene additively before destroying this object.
 */
using UnityEngine;

public class SummonManager : MonoBehaviour {

    public UIButton BackBtn;
    public UIButton RepeatBtn;
    public SummonInfo[] summonInfo;

    /// <summary>
    /// Reward tables indexed by tier; each array read here needs at least 7 entries, for tiers 0 to
    /// 6.
    /// </summary>
    public int[] GaoGemNumber;
    public int[] ChuGemNumber;
    public int[] ChuGoldNumber;
    public int[] GaoGoldNumber;

   public static string LV;
   public UIGoldMall m_UIGoldMall;
   public UILabel Tag_lb;

	// Use this for initialization
	void Start ()
    {
        // With an empty summonInfo nothing is rolled and Tag_lb keeps its text. An LV other than
        // "chuji" or "gaoji" also rolls nothing.
        for (int i = 0; i < summonInfo.Length; i++)
        {
            if (LV=="chuji")
            {
                chuji(i);
                Tag_lb.text = "初级召唤";
            }
            else if (LV == "gaoji")
            {
                gaoji(i);
                Tag_lb.text = "高级召唤";
            }
              
        }
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(RepeatBtn.gameObject).onClick = OnRepeatBtn;
	}

	//初级召唤
    public void chuji(int i)
    {
        // Integer Random.Range excludes the upper bound, so the roll is 0 to 99: below 8 (8%)
        // gives gems, 8 to 17 (10%) a prop, and the remaining 82% gold.
        int ZongNUM = Random.Range(0,100);
        if (ZongNUM < 8)
        {
            int roll = Random.Range(0,100);
            int tier = 0;
                // Gem tiers 0 to 6 take 70, 10, 8, 5, 3, 2 and 2 percent of rolls; for example,
                // roll 94 fails the 93 check, passes the 96 check and lands in tier 4.
                if (roll < 70)
                {
                    tier = 0;
                }
                else if (roll < 80)
                {
                    tier = 1;
                }
                else if (roll < 88)
                {
                    tier = 2;
                }
                else if (roll < 93)
                {
                    tier = 3;
                }
                else if (roll < 96)
                {
                    tier = 4;
                }
                else if (roll < 98)
                {
                    tier = 5;
                }
                else if (roll < 100)
                {
                    tier = 6;
					// Below 5 on the draw counter, tier 6 is downgraded to tier 0; at 5 or more it
					// pays and the counter returns to 0.
					if(choujiangInfo.GetCJNum()<5)
					{
						tier=0;
					}
					else
					{
						choujiangInfo.SetCJNum(0);
					}
                }
            summonInfo[i].Info(ChuGemNumber[tier],1);
            Hero.Instance.AddTcystal(ChuGemNumber[tier]);
        }
        else if (ZongNUM < 18)
        {
            // propId 0, 1 or 2 shows sprite type propId plus 2 and adds one to the PropInfo count
            // keyed by the id as a string.
            int propId = Random.Range(0, 3);
            if (propId == 0)
            {
                summonInfo[i].Info(1, 2);
            }
            else if (propId == 1)
            {
                summonInfo[i].Info(1, 3);
            }
            else if (propId == 2)
            {
                summonInfo[i].Info(1, 4);
            }
            PropInfo.SetPropNum("" + propId, PropInfo.GetPropNum("" + propId) + 1);
        }
        else
        {
            int roll = Random.Range(0, 1000);
            int tier = 0;
            // Gold tiers use a 0 to 999 roll: 564, 200, 150, 50, 20, 10 and 6 per thousand for
            // tiers 0 to 6.
            if (roll < 564)
            {
                tier = 0;
            }
            else if (roll < 764)
            {
                tier = 1;
            }
            else if (roll < 914)
            {
                tier = 2;
            }
            else if (roll < 964)
            {
                tier = 3;
            }
            else if (roll < 984)
            {
                tier = 4;
            }
            else if (roll < 994)
            {
                tier = 5;
            }
            else if (roll < 1000)
            {
                tier = 6;
				if(choujiangInfo.GetCJNum()<5)
				{
					tier=0;
				}
				else
				{
					choujiangInfo.SetCJNum(0);
				}
            }
            summonInfo[i].Info(ChuGoldNumber[tier], 0);
            Hero.Instance.AddGold(ChuGoldNumber[tier]);
        }
    }
    //高级召唤
    public void gaoji(int i)
    {
        // Roll 0 to 999: only 0 (0.1%) tries the car, 1 to 198 (19.8%) gives gems, 199 to 399
        // (20.1%) props, and 400 to 999 (60%) gold.
        int ZongNUM = Random.Range(0,1000);
        if (ZongNUM < 1)
        {
            int id=12; //id是第几辆车
            // Car 12 is granted only if the hero lacks it; its colour data uses index 11 (id minus
            // 1), the draw counter resets and the hero's cars are saved. An owner gets tier 6 gems
            // instead, under the same counter gate.
            if (!Hero.Instance.HeroCarAttDic.ContainsKey(id))
            {
                Hero.Instance.AddNewCar(id);
                CarInof.SetCarColor(id - 1, 0, "YES");
                CarInof.SetCarColorType(id - 1, 0);
				choujiangInfo.SetCJNum(0);
                summonInfo[i].Info(1, 5);
                UIDataPersist.SaveHeroCar();
            }
            else
            {
                int tier = 6;
				if(choujiangInfo.GetCJNum()<5)
				{
					tier=0;
				}
				else
				{
					choujiangInfo.SetCJNum(0);
				}
                summonInfo[i].Info(GaoGemNumber[tier], 1);
                Hero.Instance.AddTcystal(GaoGemNumber[tier]);
            }
        }
        else if (ZongNUM < 199)
        {
            int roll = Random.Range(0, 1000);
            int tier = 0;
            // Gem tiers here take 634, 200, 100, 30, 20, 10 and 6 per thousand.
            if (roll < 634)
            {
                tier = 0;
            }
            else if (roll < 834)
            {
                tier = 1;
            }
            else if (roll < 934)
            {
                tier = 2;
            }
            else if (roll < 964)
            {
                tier = 3;
            }
            else if (roll < 984)
            {
                tier = 4;
            }
            else if (roll < 994)
            {
                tier = 5;
            }
            else if (roll < 1000)
            {
                tier = 6;
				if(choujiangInfo.GetCJNum()<5)
				{
					tier=0;
				}
				else
				{
					choujiangInfo.SetCJNum(0);
				}
            }
            summonInfo[i].Info(GaoGemNumber[tier],1);
            Hero.Instance.AddTcystal(GaoGemNumber[tier]);
        }
        else if (ZongNUM < 400)
        {
            int propId = Random.Range(0, 3);
            if (propId == 0)
            {
                summonInfo[i].Info(3, 2);
            }
            else if (propId == 1)
            {
                summonInfo[i].Info(3, 3);
            }
            else if (propId == 2)
            {
                summonInfo[i].Info(3, 4);
            }
            // Props here come three at a time, shown as 3 and added as 3.
            PropInfo.SetPropNum("" + propId, PropInfo.GetPropNum("" + propId) + 3);
        }
        else
        {
            int roll = Random.Range(0,100);
            int tier = 0;
                // Gold tiers take 30, 30, 20, 10, 5, 3 and 2 percent, read from GaoGoldNumber.
                if (roll < 30)
                {
                    tier = 0;
                }
                else if (roll < 60)
                {
                    tier = 1;
                }
                else if (roll < 80)
                {
                    tier = 2;
                }
                else if (roll < 90)
                {
                    tier = 3;
                }
                else if (roll < 95)
                {
                    tier = 4;
                }
                else if (roll < 98)
                {
                    tier = 5;
                }
                else if (roll < 100)
                {
                    tier = 6;
					if(choujiangInfo.GetCJNum()<5)
					{
						tier=0;
					}
					else
					{
						choujiangInfo.SetCJNum(0);
					}
                }
            summonInfo[i].Info(GaoGoldNumber[tier], 0);
            Hero.Instance.AddGold(GaoGoldNumber[tier]);
        }
    }
    /// <summary>重复召唤 </summary>
    public void OnRepeatBtn(GameObject go)
    {
        // The animation is stopped and Zuanquan.isPlay cleared before the funds check, so both
        // stay off when the player cannot pay.
        UIManager.m_Instance.SummoAnim.Stop();
        Zuanquan.isPlay = false;
        if (LV == "gaoji")
        {
            // gaoji costs 100 gems and chuji 10000 gold. Short funds call m_UIGoldMall.Open with 2
            // for gems or 1 for gold instead.
            if (GoldInfo.GetGem() >= 100)
            {
                if (SetupInfo.IsPlay)
                {
                    UIManager.m_Instance.BuyAudioClip.Play();
                }
                if (SetupInfo.IsPlay)
                {
                    UIManager.m_Instance.CJAudioClip.Play();
                }
                Hero.Instance.SubTcyStal(100);
                UIManager.m_Instance.SummoAnim.gameObject.SetActive(true);
                UIManager.m_Instance.SummoAnim.Play("001");
                Zuanquan.isPlay = true;
                // Each paid repeat also adds one to the "choujiang" achievement and to the draw
                // counter that the tier-6 gate reads, then this object is destroyed.
                Application.LoadLevelAdditive("Summon");
                AchievementInfo.SetAchievement("choujiang", AchievementInfo.GetAchievement("choujiang") + 1);
                int CJNumber = choujiangInfo.GetCJNum() + 1;
                choujiangInfo.SetCJNum(CJNumber);
               

                Destroy(this.gameObject);
            }
            else
            {
                m_UIGoldMall.Open(2);
            }
        }
        else if(LV=="chuji")
        {
            if (GoldInfo.GetGold() >= 10000)
            {
                if (SetupInfo.IsPlay)
                {
                    UIManager.m_Instance.BuyAudioClip.Play();
                }
                if (SetupInfo.IsPlay)
                {
                    UIManager.m_Instance.CJAudioClip.Play();
                }
                Hero.Instance.SubGold(10000);
                UIManager.m_Instance.SummoAnim.gameObject.SetActive(true);
                UIManager.m_Instance.SummoAnim.Play("001");
                Zuanquan.isPlay = true;
                Application.LoadLevelAdditive("Summon");
                AchievementInfo.SetAchievement("choujiang", AchievementInfo.GetAchievement("choujiang") + 1);
                int CJNumber = choujiangInfo.GetCJNum() + 1;
                choujiangInfo.SetCJNum(CJNumber);
               

                Destroy(this.gameObject);
            }
            else
            {
                m_UIGoldMall.Open(1);
            }
        }
    }
    /// <summary>返回</summary>
    public void OnBackBtn(GameObject go)
    {
        // Restores the top bar, the summon panel and LEVELMODEL, hides SummonObj, then destroys
        // this manager; Escape in Update takes the same path.
        UIManager.m_Instance.m_UITop.gameObject.SetActive(true);
        UIManager.m_Instance.m_UISummon.gameObject.SetActive(true);
        UIManager.m_Instance.LEVELMODEL.SetActive(true);
        UIManager.m_Instance.SummonObj.SetActive(false);
        Destroy(this.gameObject);
        
    }
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
	}
}
