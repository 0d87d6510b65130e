/*
 * Three tabs on one panel: the level-up, define and sell buttons each show their own sub-panel and
 * hide the other two, and the close button hides the whole object. Start wires only the buttons
 * that are assigned, so a button left unset does nothing.
 */
using UnityEngine;

public class UICarAdministrate : MonoBehaviour
{
    public GameObject m_CloseBtn = null;//关闭按钮

    public GameObject m_LevelUpBtn = null;//升级
    public GameObject m_DefineBtn = null;
    public GameObject m_SellOutBtn = null;//出售

    public GameObject m_LevelPanel = null;
    public GameObject m_DefinePanel = null;
    public GameObject m_SellPanel = null;

    // Use this for initialization
    void Start()
    {
        if (null != m_CloseBtn)
        {
            UIEventListener.Get(m_CloseBtn).onClick = hideCurrentPanel;
        }

        if (null != m_LevelUpBtn)
        {
            UIEventListener.Get(m_LevelUpBtn).onClick = levelCurrentCar;
        }

        if (null != m_DefineBtn)
        {
            UIEventListener.Get(m_DefineBtn).onClick = defineCurrentCar;
        }

        if (null != m_SellOutBtn)
        {
            UIEventListener.Get(m_SellOutBtn).onClick = sellCurrentCar;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void levelCurrentCar(GameObject target)
    {
        // After any tab click exactly one of the three sub-panels is active, whatever state each
        // was in before.
        NGUITools.SetActive(m_LevelPanel, true);
        NGUITools.SetActive(m_DefinePanel, false);
        NGUITools.SetActive(m_SellPanel, false);
    }

    void defineCurrentCar(GameObject target)
    {
        NGUITools.SetActive(m_LevelPanel, false);
        NGUITools.SetActive(m_DefinePanel, true);
        NGUITools.SetActive(m_SellPanel, false);
    }

    void sellCurrentCar(GameObject target)
    {
        NGUITools.SetActive(m_LevelPanel, false);
        NGUITools.SetActive(m_DefinePanel, false);
        NGUITools.SetActive(m_SellPanel, true);
    }

    void hideCurrentPanel(GameObject target)
    {
        // The three sub-panels are not touched here, so their active flags stay as they were until
        // the next tab click.
        NGUITools.SetActive(gameObject, false);
    }
}
