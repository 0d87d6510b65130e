using UnityEngine;

public class SummonManager : MonoBehaviour {

    public UIButton BackBtn;
    public UIButton RepeatBtn;
    public SummonInfo[] summonInfo;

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
        int ZongNUM = Random.Range(0,100);
        if (ZongNUM < 8)
        {
            int num = Random.Range(0,100);
            int x = 0;
                if (num < 70)
                {
                    x = 0;
                }
                else if (num < 80)
                {
                    x = 1;
                }
                else if (num < 88)
                {
                    x = 2;
                }
                else if (num < 93)
                {
                    x = 3;
                }
                else if (num < 96)
                {
                    x = 4;
                }
                else if (num < 98)
                {
                    x = 5;
                }
                else if (num < 100)
                {
                    x = 6;
					if(choujiangInfo.GetCJNum()<5)
					{
						x=0;
					}
					else
					{
						choujiangInfo.SetCJNum(0);
					}
                }
            summonInfo[i].Info(ChuGemNumber[x],1);
            Hero.Instance.AddTcystal(ChuGemNumber[x]);
        }
        else if (ZongNUM < 18)
        {
            int num = Random.Range(0, 3);
            if (num == 0)
            {
                summonInfo[i].Info(1, 2);
            }
            else if (num == 1)
            {
                summonInfo[i].Info(1, 3);
            }
            else if (num == 2)
            {
                summonInfo[i].Info(1, 4);
            }
            PropInfo.SetPropNum("" + num, PropInfo.GetPropNum("" + num) + 1);
        }
        else
        {
            int num = Random.Range(0, 1000);
            int x = 0;
            if (num < 564)
            {
                x = 0;
            }
            else if (num < 764)
            {
                x = 1;
            }
            else if (num < 914)
            {
                x = 2;
            }
            else if (num < 964)
            {
                x = 3;
            }
            else if (num < 984)
            {
                x = 4;
            }
            else if (num < 994)
            {
                x = 5;
            }
            else if (num < 1000)
            {
                x = 6;
				if(choujiangInfo.GetCJNum()<5)
				{
					x=0;
				}
				else
				{
					choujiangInfo.SetCJNum(0);
				}
            }
            summonInfo[i].Info(ChuGoldNumber[x], 0);
            Hero.Instance.AddGold(ChuGoldNumber[x]);
        }
    }
    //高级召唤
    public void gaoji(int i)
    {
        int ZongNUM = Random.Range(0,1000);
        if (ZongNUM < 1)
        {
            int id=12; //id是第几辆车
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
                int x = 6;
				if(choujiangInfo.GetCJNum()<5)
				{
					x=0;
				}
				else
				{
					choujiangInfo.SetCJNum(0);
				}
                summonInfo[i].Info(GaoGemNumber[x], 1);
                Hero.Instance.AddTcystal(GaoGemNumber[x]);
            }
        }
        else if (ZongNUM < 199)
        {
            int num = Random.Range(0, 1000);
            int x = 0;
            if (num < 634)
            {
                x = 0;
            }
            else if (num < 834)
            {
                x = 1;
            }
            else if (num < 934)
            {
                x = 2;
            }
            else if (num < 964)
            {
                x = 3;
            }
            else if (num < 984)
            {
                x = 4;
            }
            else if (num < 994)
            {
                x = 5;
            }
            else if (num < 1000)
            {
                x = 6;
				if(choujiangInfo.GetCJNum()<5)
				{
					x=0;
				}
				else
				{
					choujiangInfo.SetCJNum(0);
				}
            }
            summonInfo[i].Info(GaoGemNumber[x],1);
            Hero.Instance.AddTcystal(GaoGemNumber[x]);
        }
        else if (ZongNUM < 400)
        {
            int num = Random.Range(0, 3);
            if (num == 0)
            {
                summonInfo[i].Info(3, 2);
            }
            else if (num == 1)
            {
                summonInfo[i].Info(3, 3);
            }
            else if (num == 2)
            {
                summonInfo[i].Info(3, 4);
            }
            PropInfo.SetPropNum("" + num, PropInfo.GetPropNum("" + num) + 3);
        }
        else
        {
            int num = Random.Range(0,100);
            int x = 0;
                if (num < 30)
                {
                    x = 0;
                }
                else if (num < 60)
                {
                    x = 1;
                }
                else if (num < 80)
                {
                    x = 2;
                }
                else if (num < 90)
                {
                    x = 3;
                }
                else if (num < 95)
                {
                    x = 4;
                }
                else if (num < 98)
                {
                    x = 5;
                }
                else if (num < 100)
                {
                    x = 6;
					if(choujiangInfo.GetCJNum()<5)
					{
						x=0;
					}
					else
					{
						choujiangInfo.SetCJNum(0);
					}
                }
            summonInfo[i].Info(GaoGoldNumber[x], 0);
            Hero.Instance.AddGold(GaoGoldNumber[x]);
        }
    }
    /// <summary>重复召唤 </summary>
    public void OnRepeatBtn(GameObject go)
    {
        UIManager.m_Instance.SummoAnim.Stop();
        Zuanquan.isPlay = false;
        if (LV == "gaoji")
        {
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
                Application.LoadLevelAdditive("Summon");
                AchievementInfo.SetAchievement("choujiang", AchievementInfo.GetAchievement("choujiang") + 1);
                int num = choujiangInfo.GetCJNum() + 1;
                choujiangInfo.SetCJNum(num);
               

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
                int num = choujiangInfo.GetCJNum() + 1;
                choujiangInfo.SetCJNum(num);
               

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
