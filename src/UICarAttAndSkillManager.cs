/*
 * Runs the three-tab car panel. The upgrade, skill and colour buttons each switch which child view
 * is shown inside m_ContentGo, and each tab handler resets the other two tabs' highlight objects,
 * scales and label colours so that one tab looks selected. The content comes from UICarAttUpdate,
 * UICarSkillInfo and UICarColorView, whose view objects are toggled here directly.
 * UICarAttUpdate.m_isAttActive records whether the upgrade tab is current. Start wires the button
 * listeners, and Close and OnDisable undo the selection so the next opening starts with no tab
 * content shown.
 */
using UnityEngine;

public class UICarAttAndSkillManager : MonoBehaviour
{
    public GameObject m_UpdateBtn;
    public GameObject m_SkillBtn;
    public GameObject m_CarColorBtn;
    public GameObject m_UpdateBtn_select;
    public GameObject m_SkillBtn_select;
    public GameObject m_CarColorBtn_select;
    public UILabel CarAttTag_Lb;
    public UILabel m_UpdateLb;
    public UILabel m_SkillLb;
    public UILabel m_CarColorLb;

    public GameObject m_ContentGo;

    public UICarSkillInfo m_carSkillInfo;
    public UICarAttUpdate m_carAttUpdate;
    public UICarColorView m_CarColorView;

    public UIButton m_CloseBtn;

    public GameObject BJ;

    // Use this for initialization
    void Start()
    {
        RegisterClickEvent();
    }
    /// <summary>
    /// Hides the content area and the upgrade and skill views whenever the panel is disabled, so
    /// reopening never shows a tab's content before a tab is clicked.
    /// </summary>
    void OnDisable()
    {
        NGUITools.SetActive(m_ContentGo, false);
        NGUITools.SetActive(m_carAttUpdate.m_updateAttView, false);
        NGUITools.SetActive(m_carSkillInfo.m_skillView, false);//技能加载：每次不显示
        NGUITools.SetActive(m_carSkillInfo.m_skillScrollBar, false);//技能加载：每次不显示
    }
    /// <summary>
    /// //隐藏改装升级和技能的toggle
    /// </summary>
    public void HideToggleSprite()
    {
        UIToggle tog3 = m_UpdateBtn.GetComponent<UIToggle>();
        UIToggle tog4 = m_SkillBtn.GetComponent<UIToggle>();

        // Either toggle component may be absent from its button, so each one is only cleared when
        // it is found.
        if (null != tog3)
        {
            tog3.value = false;

            Debug.Log("xxxxx");
        }
        if (null != tog4)
        {
            tog4.value = false;

            Debug.Log("yyyy");
        }
    }
    /// <summary>
    /// ////添加按钮点击事件
    /// </summary>
    private void RegisterClickEvent()
    {
        // Assigning onClick replaces any earlier handler on the same listener rather than adding
        // one, so calling this again does not double the handlers.
        UIEventListener.Get(m_UpdateBtn).onClick = OnClickUpdateEvt;
        UIEventListener.Get(m_SkillBtn).onClick = OnClickSkillEvt;
        UIEventListener.Get(m_CarColorBtn).onClick = OnCarColorBtn;
        UIEventListener.Get(m_CloseBtn.gameObject).onClick = OnClickClose;
    }
    /// <summary>
    /// 改色按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnCarColorBtn(GameObject go)
    {
        // The colour view only opens for m_currentID up to 8. For higher IDs the rest of the
        // method still runs: the colour tab is highlighted and the other views are hidden, while
        // the content area is left in its current state.
        if (Hero.Instance.m_currentID <= 8)
        {
            m_CarColorView.Open();
            NGUITools.SetActive(m_ContentGo, true);
        }

        NGUITools.SetActive(m_carAttUpdate.m_updateAttView, false);
        NGUITools.SetActive(m_carSkillInfo.m_skillView, false);
        NGUITools.SetActive(m_carSkillInfo.m_skillScrollBar, false);
        BJ.SetActive(false);

        m_UpdateBtn_select.SetActive(false);
        m_SkillBtn_select.SetActive(false);
        m_CarColorBtn_select.SetActive(true);

        m_SkillBtn_select.transform.localScale = new Vector3(1, 1, 1);
        m_UpdateBtn_select.transform.localScale = new Vector3(1, 1, 1);
        m_CarColorBtn_select.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        // 54/255 red with zero green and blue gives the dark red used for the selected tab label,
        // and the other two labels go back to white.
        m_CarColorLb.color = new Color(54.0f / 255.0f,0, 0);
        m_SkillLb.color=Color.white;
        m_UpdateLb.color = Color.white;
    }
    public void Close()
    {
        // Clears every tab highlight and label colour but leaves the child views' own active state
        // alone, so only hiding m_ContentGo removes them from sight.
        NGUITools.SetActive(m_ContentGo, false);

        m_UpdateBtn_select.SetActive(false);
        m_SkillBtn_select.SetActive(false);
        m_CarColorBtn_select.SetActive(false);
        m_UpdateBtn_select.transform.localScale = new Vector3(1, 1, 1);
        m_SkillBtn_select.transform.localScale = new Vector3(1, 1, 1);
        m_CarColorBtn_select.transform.localScale = new Vector3(1, 1, 1);
        m_UpdateLb.color=Color.white;
        m_SkillLb.color=Color.white;
        m_CarColorLb.color=Color.white;
    }

    public void OnClickClose(GameObject go)
    {
        Close();
    }

    public void OnClickUpdateEvt(GameObject target)
    {
        Debug.Log("OnClickUpdateEvt");

        // Both child components are checked before any UI change, so a missing reference aborts
        // the click with nothing half-switched.
        if (null == m_carSkillInfo)
        {
            Debug.LogError("初始化技能失败!");
            return;
        }

        if (null == m_carAttUpdate)
        {
            Debug.LogError("初始化技能失败!");
            return;
        }



        CarAttTag_Lb.text = "赛车改装";

        BJ.SetActive(true);
        m_UpdateBtn_select.SetActive(true);
        m_SkillBtn_select.SetActive(false);
        m_CarColorBtn_select.SetActive(false);

        m_SkillBtn_select.transform.localScale = new Vector3(1, 1, 1);
        m_UpdateBtn_select.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        m_CarColorBtn_select.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        m_CarColorLb.color = Color.white;
        m_SkillLb.color = Color.white;
        m_UpdateLb.color = new Color(54.0f / 255.0f, 0, 0);

        // Marks the upgrade tab as current. The skill handler sets this back to false, and
        // UICarAttUpdate clears it when disabled.
        m_carAttUpdate.m_isAttActive = true;

        NGUITools.SetActive(m_ContentGo, true);
        NGUITools.SetActive(m_carAttUpdate.m_updateAttView, true);
        NGUITools.SetActive(m_carSkillInfo.m_skillView, false);
        NGUITools.SetActive(m_carSkillInfo.m_skillScrollBar, false);
        // The colour view and its BuyBJ object are closed here, as in the skill handler, so
        // switching away from the colour tab leaves it hidden.
        m_CarColorView.Close();
        m_CarColorView.BuyBJ.SetActive(false);


        //读取当前赛车信息
        Car car = UIDataManager.Instance.Cars.Find(delegate(Car temp)//判断ID是否相同，即当前UI界面上的显示的车ID
        {                                                            //carID为玩家选择的车。当玩家点击下一辆的车时该变量会被修改；
            return temp.m_id == UI3DManager.m_Instance.m_TDCarManager.CurrentCar.id;//UI3DManager.m_Instance.TDCarManager.CurrentCar被修改
        });

        if (null != car)
        {
            if (Hero.Instance.HeroCarAttDic.ContainsKey(car.m_id))
            {
                Hero.HeroCarAtt att = Hero.Instance.HeroCarAttDic[car.m_id];
                int speedGrade = att.speedLev;
                int acceleGrade = att.accleLev;
                int capatGrade = att.capatLev;

            }
            else
            {
                Debug.LogError("还没有拥有这辆汽车");
            }

        }
        else
        {
            Debug.LogError("当前汽车不存在");
        }
    }
    public void OnClickSkillEvt(GameObject target)
    {
        Debug.Log("OnClickSkillEvt");
        if (null == m_carSkillInfo)
        {
            Debug.LogError("初始化技能失败!");
            return;
        }
        if (null == m_carAttUpdate)
        {
            Debug.LogError("初始化技能失败!");
            return;
        }

        CarAttTag_Lb.text = "特殊技能";

        BJ.SetActive(true);
        m_carAttUpdate.m_isAttActive = false;
        m_UpdateBtn_select.SetActive(false);
        m_SkillBtn_select.SetActive(true);
        m_CarColorBtn_select.SetActive(false);

        m_SkillBtn_select.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
        m_UpdateBtn_select.transform.localScale = new Vector3(1, 1, 1);
        m_CarColorBtn_select.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

        m_CarColorLb.color = Color.white;
        m_SkillLb.color = new Color(54.0f / 255.0f, 0, 0);
        m_UpdateLb.color = Color.white;

        NGUITools.SetActive(m_ContentGo, true);   
        NGUITools.SetActive(m_carSkillInfo.m_skillView, true);
        // OpenSkill runs first. Every skill's IsEquip is then reset to false before EquipmentSkill
        // is called, so that call starts from a list with nothing marked equipped.
        m_carSkillInfo.OpenSkill();
        for (int i = 0;i < m_carSkillInfo.m_allSkills.Count;i++)
        {
            m_carSkillInfo.m_allSkills[i].IsEquip = false;
        }
        m_carSkillInfo.EquipmentSkill();

        NGUITools.SetActive(m_carAttUpdate.m_updateAttView, false);
        m_CarColorView.Close();
        m_CarColorView.BuyBJ.SetActive(false);
    }
}
