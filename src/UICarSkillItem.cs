/*
 * Drives one skill row in the car skill screen. It reads the skill's table entry, saved grade and
 * owned flag, shows the current value, next value and price, and lets the player buy, upgrade or
 * equip the skill. SkillUpdate is the one refresh point: Start calls it, and the buy and upgrade
 * handlers call it after changing saved data, then call the parent UICarSkillInfo's
 * EquipmentSkill. Equipping writes the current car's slot list through CarInof, where car 10 has
 * four slots and other cars use one. The table is indexed by m_id, while saved skill data is keyed
 * by m_id + 1.
 */
using UnityEngine;

public class UICarSkillItem : MonoBehaviour
{
    public UILabel m_describeLabel;

    public UILabel m_UpdateSkillPrice;

    /// <summary>
    /// Zero-based index into SkillInfo.MySkillInfo; the saved grade and owned flag use m_id + 1.
    /// </summary>
    public int m_id;

    UICarSkillInfo m_skillInfo;

    public UIButton m_UpdateBtn;

    public UIButton m_EquipBtn;

    public GameObject m_MaxUpdateBtn;

    public UILabel m_Lv;

    public UILabel m_CurrentLb;

    public UILabel m_NextLb;

    public GameObject m_Yes;

    public GameObject m_NO;

    public bool IsHave = false;

    /// <summary>
    /// Zero-based level; the level label shows grade + 1.
    /// </summary>
    public int grade;

    public bool IsEquip = false;

    /// <summary>
    /// Price of the next buy or upgrade, set by SkillUpdate: the purchase price while unowned, else
    /// the price of the next level.
    /// </summary>
    public int UpdateGem;

    public UIButton BuyBtn;
    public ParticleSystem Update_sys;


    void Start()
    {
        // Every click handler uses m_skillInfo, so it must be found before any click.
        m_skillInfo = transform.GetComponentInParent<UICarSkillInfo>();
        UIEventListener.Get(m_UpdateBtn.gameObject).onClick = OnClickUpdate;
        UIEventListener.Get(m_EquipBtn.gameObject).onClick = OnClickEquip;
        UIEventListener.Get(BuyBtn.gameObject).onClick = OnBuyBtn;
        SkillUpdate();
    }

    public void OnBuyBtn(GameObject go)
    {
        // UpdateGem holds the purchase price here, because SkillUpdate sets it that way while the
        // skill is unowned.
        if (Hero.Instance.m_tcystar >= UpdateGem)
        {
            UIManager.m_Instance.BuyAudioClip.Play();
            SkillInfo.SetSkillInfoHave(m_id + 1, 1);
            Hero.Instance.SubTcyStal(UpdateGem);
        }
        else
        {
            // Not enough m_tcystar: opens the gold mall on page 2, and nothing saved changes.
            UIManager.m_Instance.m_UIGoldMall.Open(2);
        }
        // Runs on both branches; after a purchase it switches the row to the owned layout and
        // loads the first upgrade price into UpdateGem.
        SkillUpdate();
        m_skillInfo.EquipmentSkill();
    }

    public void OnClickUpdate(GameObject go)
    {

        // An unowned skill cannot be upgraded; the click then only refreshes.
        if (IsHave)
        {
            if (Hero.Instance.m_tcystar >= UpdateGem)
            {
                if (SetupInfo.IsPlay)
                {
                    UIManager.m_Instance.UpdateAudioClip.Play();
                }
                // The new grade is saved before the price is taken; SkillUpdate below reads it
                // back and moves UpdateGem to the next price.
                grade += 1;
                SkillInfo.SetSkillInfoGrade(m_id + 1, grade);
                Hero.Instance.SubTcyStal(UpdateGem);
                Update_sys.Play();
            }
            else
            {
                UIManager.m_Instance.m_UIGoldMall.Open(2);
            }

        }
        SkillUpdate();
        m_skillInfo.EquipmentSkill();
    }

    public void OnClickEquip(GameObject go)
    {
        // Comma-separated slot ids for the current car; the car 10 branch parses four of them, so
        // that string needs at least four entries.
        int carid = Hero.Instance.m_currentID;
        string[] skill = CarInof.GetCarSkill(carid).Split(',');

        if (IsHave)
        {
            // Other cars use the first slot only: equipping this skill clears IsEquip on every
            // other item in m_allSkills.
            if (carid != 10)
            {
                if (IsEquip)
                {

                    for (int i = 0; i < m_skillInfo.m_allSkills.Count; i++)
                    {
                        m_skillInfo.m_allSkills[i].IsEquip = false;
                    }


                    // Unequipping writes -1 to the first slot and -2 to the other three.
                    CarInof.SetCarSkill(carid, -1, -2, -2, -2);
                }
                else
                {
                    for (int i = 0; i < m_skillInfo.m_allSkills.Count; i++)
                    {
                        if (m_skillInfo.m_allSkills[i].m_id == this.m_id)
                        {
                            m_skillInfo.m_allSkills[i].IsEquip = true;
                        }
                        else
                        {
                            m_skillInfo.m_allSkills[i].IsEquip = false;
                        }
                    }

                    CarInof.SetCarSkill(carid, m_id, -2, -2, -2);

                }
                // m_Yes follows IsEquip as the loops above set it, which reach this item only when
                // it is in m_allSkills.
                m_Yes.SetActive(IsEquip);
                m_skillInfo.EquipmentSkill();
            }
            else if (carid == 10)
            {
                // Car 10: the first slot whose id equals m_id is set to -1; if no slot matches,
                // nothing is written.
                if (IsEquip)    //装备了，装备栏里去除
                {
                    IsEquip = false;
                    if (int.Parse(skill[0]) == m_id)
                    {
                        CarInof.SetCarSkill(carid, -1, int.Parse(skill[1]), int.Parse(skill[2]), int.Parse(skill[3]));
                    }
                    else if (int.Parse(skill[1]) == m_id)
                    {
                        CarInof.SetCarSkill(carid, int.Parse(skill[0]), -1, int.Parse(skill[2]), int.Parse(skill[3]));
                    }
                    else if (int.Parse(skill[2]) == m_id)
                    {
                        CarInof.SetCarSkill(carid, int.Parse(skill[0]), int.Parse(skill[1]), -1, int.Parse(skill[3]));
                    }
                    else if (int.Parse(skill[3]) == m_id)
                    {
                        CarInof.SetCarSkill(carid, int.Parse(skill[0]), int.Parse(skill[1]), int.Parse(skill[2]), -1);
                    }

                }
                else    //没装备，装备栏里添加
                {
                    // All four slots taken: returns before IsEquip, the marker or the attribute
                    // panel change.
                    if (int.Parse(skill[0]) != -1 && int.Parse(skill[1]) != -1 && int.Parse(skill[2]) != -1 && int.Parse(skill[3]) != -1)//装备技能满
                    {

                        return;
                    }
                    // The skill goes into the first -1 slot; for example "2,-1,4,-1" with m_id 5
                    // becomes "2,5,4,-1".
                    IsEquip = true;
                    if (int.Parse(skill[0]) == -1)
                    {
                        CarInof.SetCarSkill(carid, m_id, int.Parse(skill[1]), int.Parse(skill[2]), int.Parse(skill[3]));
                    }
                    else if (int.Parse(skill[1]) == -1)
                    {
                        CarInof.SetCarSkill(carid, int.Parse(skill[0]), m_id, int.Parse(skill[2]), int.Parse(skill[3]));
                    }
                    else if (int.Parse(skill[2]) == -1)
                    {
                        CarInof.SetCarSkill(carid, int.Parse(skill[0]), int.Parse(skill[1]), m_id, int.Parse(skill[3]));
                    }
                    else if (int.Parse(skill[3]) == -1)
                    {
                        CarInof.SetCarSkill(carid, int.Parse(skill[0]), int.Parse(skill[1]), int.Parse(skill[2]), m_id);
                    }
                }
                m_Yes.SetActive(IsEquip);
            }
        }
        // Refreshes the current car's attribute panel after any equip click, including a click on
        // an unowned skill.
        UIManager.m_Instance.m_UICarSkillInfo.SetAttributeInfo(carid);
    }

    public void SkillUpdate()
    {
        // Cleared on every refresh; the buy and upgrade handlers call EquipmentSkill right after
        // SkillUpdate.
        IsEquip = false;
        string tx = string.Empty;
        // Unit suffix: "S" for id 0, "%" for ids 1 to 5, and none for any other id.
        if (m_id == 0)
        {
            tx = "S";
        }
        else if (m_id == 1)
        {
            tx = "%";
        }
        else if (m_id == 2)
        {
            tx = "%";
        }
        else if (m_id == 3)
        {
            tx = "%";
        }
        else if (m_id == 4)
        {

            tx = "%";
        }
        else if (m_id == 5)
        {
            tx = "%";
        }

        // The entry splits on '|' into description, values per level, upgrade prices and purchase
        // price. Example "d|10,20,30|50,80|200": grade 0 shows "10%" > "20%" for 50, grade 1 shows
        // "20%" > "30%" for 80, and grade 2 is max.
        string[] str = SkillInfo.MySkillInfo[m_id].Split('|');
        m_describeLabel.text = str[0];
        string[] str1 = str[1].Split(',');
        string[] str2 = str[2].Split(',');
        string Price = str[3].ToString();
        grade = int.Parse(SkillInfo.GetSkillInfoGrade(m_id + 1));
        m_Lv.text = "LV." + (grade + 1);
        m_CurrentLb.text = str1[grade] + tx;

        if (SkillInfo.GetSkillInfoHave(m_id + 1) == "1")
        {
            // Max level is reached when grade equals the number of upgrade prices, so the value
            // list needs one more entry than the price list for str1[grade + 1] to exist.
            if (grade >= str2.Length)
            {
                m_NextLb.gameObject.SetActive(false);
                m_MaxUpdateBtn.SetActive(true);
                m_UpdateSkillPrice.gameObject.SetActive(false);
                m_UpdateBtn.gameObject.SetActive(false);
            }
            else
            {
                m_MaxUpdateBtn.SetActive(false);
                m_UpdateBtn.gameObject.SetActive(true);
                m_NextLb.gameObject.SetActive(true);
                m_UpdateSkillPrice.gameObject.SetActive(true);
                m_NextLb.text = "> " + str1[grade + 1] + tx;
                m_UpdateSkillPrice.text = "" + str2[grade];
                UpdateGem = int.Parse(str2[grade]);
            }
            IsHave = true;
            BuyBtn.gameObject.SetActive(false);
        }
        else
        {
            // Unowned: shows the purchase price and the buy button and hides both equip markers;
            // UpdateGem becomes the purchase price for OnBuyBtn.
            IsHave = false;
            m_UpdateSkillPrice.gameObject.SetActive(true);
            m_UpdateSkillPrice.text = "" + Price;
            m_NextLb.gameObject.SetActive(false);
            m_MaxUpdateBtn.SetActive(false);
            m_UpdateBtn.gameObject.SetActive(false);
            UpdateGem = int.Parse(Price);
            BuyBtn.gameObject.SetActive(true);
            m_Yes.SetActive(false);
            m_NO.SetActive(false);


        }



    }










}
