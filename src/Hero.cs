/*
 * A lazily created singleton that holds the player's lives, gold, gems (tcystar), current car and
 * each owned car's upgrade levels. The first access to Instance builds the car table from the car
 * ids saved in UIDataPersist and reads the current car. Each gold or gem change first checks that
 * three copies agree: the field here, the UIManager value and the value stored in GoldInfo. It
 * then updates all three and refreshes the top bar. Any disagreement resets that currency to zero
 * in all three places.
 */
using System.Collections.Generic;
using UnityEngine;

public class Hero 
{
    private static Hero m_instance;

    public const int m_fullLife = 5;
    public int m_life = 4;
    [HideInInspector]
    public int m_currentID;
    public int m_tcystar;
    public int m_gold;

    private Dictionary<int, List<int>> skillDics;
    /// <summary>
    /// Backing field for HeroCarAttDic, which maps a car id to its upgrade levels; the levels start
    /// at zero for each new entry.
    /// </summary>
    private Dictionary<int, HeroCarAtt> heroCarAttDic;



    public class HeroCarAtt
    {
        public int speedLev;
        public int accleLev;
        public int capatLev;
    }
    private Hero() { }

    public static Hero Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Hero();
                // The property creates the dictionary on first access, and Clear keeps the table
                // limited to the saved cars; a duplicate saved id would make Add throw.
                m_instance.HeroCarAttDic.Clear();
                int[] heroCars = UIDataPersist.ReadHeroCar();
                foreach (int carId in heroCars)
                {
                    HeroCarAtt att = new HeroCarAtt();
                    m_instance.HeroCarAttDic.Add(carId,att);
                }
                m_instance.m_currentID = UIDataPersist.ReadHeroCurrentCar();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Returns false and changes nothing when the car is already owned; otherwise it adds the car
    /// with zero levels, and nothing here saves the change.
    /// </summary>
    public bool AddNewCar(int carId)
    {
        if (m_instance.HeroCarAttDic.ContainsKey(carId)) return false;
        else
        {
            HeroCarAtt att = new HeroCarAtt();
            m_instance.HeroCarAttDic.Add(carId, att);
            return true;
        }
    }

    public Dictionary<int, HeroCarAtt> HeroCarAttDic
    {
        get {
            if (heroCarAttDic == null)
                heroCarAttDic = new Dictionary<int, HeroCarAtt>();
            return heroCarAttDic; }
        set { heroCarAttDic = value; }
    }

    public Dictionary<int, List<int>> SkillDics
    {
        get {
            if (skillDics == null)
                skillDics = new Dictionary<int, List<int>>();
            
            return skillDics;
        }
        private set { skillDics = value; }
    }

    #region 生命
    /// <summary>
    /// Clamps only at zero: with m_life at 1, AddLife(-3) gives 0.
    /// </summary>
    public void AddLife(int life)
    {
        m_life += life;
        m_life = Mathf.Max(0,m_life);
    }

    public void SubLife(int life)
    {
        m_life -= life;
        m_life = Mathf.Max(0, m_life);
    }
    #endregion

    #region 金币 宝石
    /// <summary>
    /// For example, with all three copies at 100, AddGold(50) sets 150 everywhere. If the stored
    /// value were 90 instead, gold becomes 0. The top bar is refreshed in both cases.
    /// </summary>
    public void AddGold(int gold)
    {
        if (UIManager.Gold == m_gold && UIManager.Gold == GoldInfo.GetGold())
        {
            m_gold += gold;
            m_gold = Mathf.Max(0, m_gold);

            GoldInfo.SetGold(m_gold);
            UIManager.Gold = GoldInfo.GetGold();
        }
        else
        {
            m_gold = 0;
            UIManager.Gold = 0;
            GoldInfo.SetGold(m_gold);
        }
        UIManager.m_Instance.m_UITop.SetTopHeroData();
    }

    /// <summary>
    /// With 150 in all three copies, SubGold(200) clamps the result to 0 rather than letting it go
    /// negative.
    /// </summary>
    public void SubGold(int gold)
    {
        if (UIManager.Gold == m_gold && UIManager.Gold == GoldInfo.GetGold())
        {
            m_gold -= gold;
            m_gold = Mathf.Max(0, m_gold);

            GoldInfo.SetGold(m_gold);
            UIManager.Gold = GoldInfo.GetGold();
        }
        else
        {
            m_gold = 0;
            UIManager.Gold = 0;
            GoldInfo.SetGold(m_gold);
        }
        UIManager.m_Instance.m_UITop.SetTopHeroData();
    }

    /// <summary>
    /// Uses the same check and update as AddGold, applied to gems through UIManager.Gem and the gem
    /// value in GoldInfo.
    /// </summary>
    public void AddTcystal(int tcystal)
    {
        if (UIManager.Gem == m_tcystar && UIManager.Gem == GoldInfo.GetGem())
        {
            m_tcystar += tcystal;
            m_tcystar = Mathf.Max(0, m_tcystar);

            GoldInfo.SetGem(m_tcystar);
            UIManager.Gem = GoldInfo.GetGem();
        }
        else
        {
            m_tcystar = 0;
            UIManager.Gem = 0;
            GoldInfo.SetGem(m_tcystar);
        }
        UIManager.m_Instance.m_UITop.SetTopHeroData();
    }

    public void SubTcyStal(int tcystal)
    {
        if (UIManager.Gem == m_tcystar && UIManager.Gem == GoldInfo.GetGem())
        {
            m_tcystar -= tcystal;
            m_tcystar = Mathf.Max(0, m_tcystar);

            GoldInfo.SetGem(m_tcystar);

            UIManager.Gem = GoldInfo.GetGem();
        }
        else
        {
            m_tcystar = 0;
            UIManager.Gem = 0;
            GoldInfo.SetGem(m_tcystar);
        }
        UIManager.m_Instance.m_UITop.SetTopHeroData();
    }
    #endregion
}
