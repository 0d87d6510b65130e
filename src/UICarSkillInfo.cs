/*
 * Shows the skill screen for the hero's selected car. It marks each skill item as equipped, owned
 * or unavailable, and shows the car's three stats with any bonus from its equipped skills.
 * OpenSkill is the entry point: it refreshes every UICarSkillItem, then EquipmentSkill calls
 * SetAttributeInfo before setting the item states. A two-step tutorial overlay appears while
 * CarZB_YX is 0; its second button sets the flag to 1, so later opens skip it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICarSkillInfo : MonoBehaviour {


    public GameObject parent;
    public GameObject m_skillScrollBar;
    public GameObject m_skillView;
    public List<UICarSkillItem> m_allSkills = new List<UICarSkillItem>();

    public UIButton BackBtn;

    public UILabel Tag1;
    public UILabel Tag2;
    public UILabel Tag3;
    public UISprite CarLVUI;

    public UICarEquipSkill[] m_equipSkill;

    public UILabel AttributeNum1;
    public UISprite AddAttribute1;
    public UILabel AttributeNum2;
    public UISprite AddAttribute2;
    public UILabel AttributeNum3;
    public UISprite AddAttribute3;

    public GameObject NewProcessObj1;//新手指引
    public GameObject NewProcessObj2;//新手指引
    public UIButton NewProcessBtn1;//新手指引按钮
    public UIButton NewProcessBtn2;//新手指引按钮

    void Start() {
        UIEventListener.Get(BackBtn.gameObject.gameObject).onClick = OnBackBtn;

        UIEventListener.Get(NewProcessBtn1.gameObject).onClick = OnNewProcessBtn1;
        UIEventListener.Get(NewProcessBtn2.gameObject).onClick = OnNewProcessBtn2;

    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            OnBackBtn(BackBtn.gameObject);

        }
    }

    /// <summary>
    /// Advances the tutorial from the first overlay to the second.
    /// </summary>
    private void OnNewProcessBtn1(GameObject go) {
        NewProcessObj1.SetActive(false);
        NewProcessObj2.SetActive(true);
    }
    private void OnNewProcessBtn2(GameObject go) {
        // Closes the last tutorial overlay and sets the flag OpenSkill checks, so the tutorial no
        // longer appears.
        NewProcessObj2.SetActive(false);
        //改变状态
        NewProcessInfo.SetCarZB_YX(1);
    }
    //设置属性
    public void SetAttributeInfo(int carid) {
        // Car id 10 shows all four equip slots, and each one gets its skill icon. Any other car
        // shows only slot 0.
        if (carid == 10) {   //豹子
            m_equipSkill[0].gameObject.SetActive(true);
            m_equipSkill[1].gameObject.SetActive(true);
            m_equipSkill[2].gameObject.SetActive(true);
            m_equipSkill[3].gameObject.SetActive(true);

            m_equipSkill[0].SetSkillIcon();
            m_equipSkill[1].SetSkillIcon();
            m_equipSkill[2].SetSkillIcon();
            m_equipSkill[3].SetSkillIcon();
        } else {
            m_equipSkill[0].SetSkillIcon();
            //如果不是豹子布局进行隐藏
            m_equipSkill[0].gameObject.SetActive(true);
            m_equipSkill[1].gameObject.SetActive(false);
            m_equipSkill[2].gameObject.SetActive(false);
            m_equipSkill[3].gameObject.SetActive(false);
        }
        string[] CarInfo = CarInof.CarAttribute[carid - 1].Split('|');

        Tag1.text = CarInfo[9];
        CarLVUI.spriteName = CarInfo[0];

        string[] grades = CarInof.GetCarGrade(carid).Split(',');
        string[] Levels1 = CarInfo[1].Split(',');
        string[] Levels2 = CarInfo[2].Split(',');
        string[] Levels3 = CarInfo[3].Split(',');

        int speed = (int)((float.Parse(Levels1[int.Parse(grades[0])]) + 13f) * 3.6f);

        Debug.Log("skill == " + CarInof.GetCarSkill(carid));
        // The skill string must hold at least four comma-separated integers, since slots 0–3 are
        // parsed whatever the car. Skill id n reads SkillInfo.MySkillInfo[n] and
        // SkillInfo.GetSkillInfoGrade(n + 1).
        string[] skills = CarInof.GetCarSkill(carid).Split(',');

        // Skill 2 raises speed by a percentage and stretches the bonus bar from a 250 base.
        // Example: speed 100 with a 10% entry gives 100 + (int)10 = 110 and a width of (int)(250 ×
        // 1.1) = 275.
        if (int.Parse(skills[0]) == 2 || int.Parse(skills[1]) == 2 || int.Parse(skills[2]) == 2 || int.Parse(skills[3]) == 2) {
            string[] SkillInfo2 = SkillInfo.MySkillInfo[2].Split('|');
            string[] Levels6 = SkillInfo2[1].Split(',');

            speed += (int)(speed * float.Parse(Levels6[int.Parse(SkillInfo.GetSkillInfoGrade(3))]) / 100);

            AddAttribute1.gameObject.SetActive(true);
            AddAttribute1.width = (int)(250f * (1f + float.Parse(Levels6[int.Parse(SkillInfo.GetSkillInfoGrade(3))]) / 100f));
            AddAttribute1.transform.Find("addnum").GetComponent<UILabel>().text = string.Empty + speed + " KM/H";
        } else {
            AddAttribute1.gameObject.SetActive(false);
        }

        // Skill 3 raises the current acceleration value by a percentage, shown to one decimal
        // place, on a bar with a 150 base width.
        if (int.Parse(skills[0]) == 3 || int.Parse(skills[1]) == 3 || int.Parse(skills[2]) == 3 || int.Parse(skills[3]) == 3) {


            string[] SkillInfo3 = SkillInfo.MySkillInfo[3].Split('|');
            string[] Levels7 = SkillInfo3[1].Split(',');

            float jiasu = float.Parse(Levels2[int.Parse(grades[1])]);

            jiasu += jiasu * float.Parse(Levels7[int.Parse(SkillInfo.GetSkillInfoGrade(4))]) / 100;
            AddAttribute2.gameObject.SetActive(true);
            AddAttribute2.width = (int)(150f * (1f + float.Parse(Levels7[int.Parse(SkillInfo.GetSkillInfoGrade(4))]) / 100f));
            AddAttribute2.transform.Find("addnum").GetComponent<UILabel>().text = string.Empty + jiasu.ToString("f1") + " M/S";
        } else {
            AddAttribute2.gameObject.SetActive(false);
        }

        // Skill 1 adds its level value directly to the grip percentage instead of multiplying. The
        // bar still scales it as a percent of a 200 base width. Example: 30 plus an entry of 5
        // shows "35 %".
        if (int.Parse(skills[0]) == 1 || int.Parse(skills[1]) == 1 || int.Parse(skills[2]) == 1 || int.Parse(skills[3]) == 1) {

            string[] SkillInfo8 = SkillInfo.MySkillInfo[1].Split('|');
            string[] Levels8 = SkillInfo8[1].Split(',');

            int guanxing = int.Parse(Levels3[int.Parse(grades[2])]);
            guanxing = (int)(guanxing + float.Parse(Levels8[int.Parse(SkillInfo.GetSkillInfoGrade(2))]));

            AddAttribute3.width = (int)(200f * (1f + float.Parse(Levels8[int.Parse(SkillInfo.GetSkillInfoGrade(2))]) / 100f));
            AddAttribute3.gameObject.SetActive(true);
            AddAttribute3.transform.Find("addnum").GetComponent<UILabel>().text = string.Empty + guanxing + " %";
        } else {
            AddAttribute3.gameObject.SetActive(false);
        }


        // The base labels are always written without bonuses, using the same grade lookups as
        // above.
        AttributeNum1.text = string.Empty + (int)((float.Parse(Levels1[int.Parse(grades[0])]) + 13f) * 3.6f) + " KM/H";
        AttributeNum2.text = Levels2[int.Parse(grades[1])] + " M/S";
        AttributeNum3.text = Levels3[int.Parse(grades[2])] + " %";
    }
    /// <summary>
    /// 关闭技能
    /// </summary>
    private void OnBackBtn(GameObject go) {
        // Reverses OpenSkill: clears UIGoldMall.IsOpen, hides this panel and the top bar.
        UIGoldMall.IsOpen = false;
        this.gameObject.SetActive(false);
        UIManager.m_Instance.m_UITop.IsHidden(true);
    }

    /// <summary>
    /// 技能打开
    /// </summary>
    public void OpenSkill() {
        if (NewProcessInfo.GetCarZB_YX() == 0) {
            NewProcessObj1.SetActive(true);
        }
        UIManager.m_Instance.m_UITop.IsHidden(false);
        this.gameObject.SetActive(true);
        // Each item refreshes itself before EquipmentSkill marks equip states, so those marks are
        // applied last.
        for (int i = 0; i < m_allSkills.Count; i++) {
            m_allSkills[i].SkillUpdate();
        }
        EquipmentSkill();
        UIGoldMall.IsOpen = true;
    }

    /// <summary>
    /// 更新技能
    /// </summary>
    public void EquipmentSkill() {
        // For every equipped skill id and every item, ownership of item j is checked with
        // GetSkillInfoHave(j + 1). A match marks the item equipped. Otherwise an owned item shows
        // m_NO, and an unowned one shows neither marker.
        int id = Hero.Instance.m_currentID;
        SetAttributeInfo(Hero.Instance.m_currentID);
        string[] AssemblySkill = CarInof.GetCarSkill(id).Split(',');
        for (int i = 0; i < AssemblySkill.Length; i++) {
            for (int j = 0; j < m_allSkills.Count; j++) {
                if (int.Parse(AssemblySkill[i]) == m_allSkills[j].m_id && SkillInfo.GetSkillInfoHave(j + 1) == "1") {
                    m_allSkills[j].m_Yes.SetActive(true);
                    m_allSkills[j].IsEquip = true;
                    m_allSkills[j].m_NO.SetActive(false);
                } else if (SkillInfo.GetSkillInfoHave(j + 1) == "1") {
                    // The IsEquip guards stop later passes of the outer loop from undoing an item
                    // marked equipped by an earlier equipped id.
                    if (!m_allSkills[j].IsEquip) {
                        m_allSkills[j].m_NO.SetActive(true);
                        m_allSkills[j].m_Yes.SetActive(false);
                    }
                } else {
                    if (!m_allSkills[j].IsEquip) {
                        m_allSkills[j].m_Yes.SetActive(false);
                        m_allSkills[j].m_NO.SetActive(false);
                    }
                }
            }


        }

    }


}
