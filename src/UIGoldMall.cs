/*
 * Currency shop with gold and gem tabs. Open(type) shows the shop and top bar, sets
 * CarPlayer.GameStop and hides the ESC object. Type 1 selects gold, 2 selects gem, and any other
 * value leaves the tabs as they were. Selecting a tab opens its panel, hides the other one and
 * moves the "xuanzhong" child marker to its button.
 */
using UnityEngine;

public class UIGoldMall : MonoBehaviour 
{
    public UIBuyGold m_UIBuyGold;
    public UIBuyGem m_UIBuyGem;
    public UIButton BackBtn;
    public UIButton BuyGoldBtn;
    public UIButton BuyGemBtn;
    /// <summary>
    /// UIBuyVIP sets this while its panel is open, and closing the shop then keeps the top bar
    /// visible.
    /// </summary>
    public static bool IsOpen = false;

	// Use this for initialization
    void Start()
    {
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;
        UIEventListener.Get(BuyGoldBtn.gameObject).onClick = OnBuyGoldBtn;
        UIEventListener.Get(BuyGemBtn.gameObject).onClick = OnBuyGemBtn;
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Update runs only while this panel is active, so Escape closes the shop only when it is
        // shown.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
	}

    private void OnBuyGoldBtn(GameObject go)
    {
        m_UIBuyGold.Open();
        m_UIBuyGem.gameObject.SetActive(false);
        BuyGoldBtn.transform.Find("xuanzhong").gameObject.SetActive(true);
        BuyGemBtn.transform.Find("xuanzhong").gameObject.SetActive(false);
    }

    private void OnBuyGemBtn(GameObject go)
    {
        m_UIBuyGem.Open();
        m_UIBuyGold.gameObject.SetActive(false);
        BuyGoldBtn.transform.Find("xuanzhong").gameObject.SetActive(false);
        BuyGemBtn.transform.Find("xuanzhong").gameObject.SetActive(true);
    }

    private void OnBuyVIPBtn(GameObject go)
    {
        m_UIBuyGem.gameObject.SetActive(false);
        m_UIBuyGold.gameObject.SetActive(false);
        BuyGoldBtn.transform.Find("xuanzhong").gameObject.SetActive(false);
        BuyGemBtn.transform.Find("xuanzhong").gameObject.SetActive(false);
    }

    public void Open(int type)
    {
        gameObject.SetActive(true);
        UIManager.m_Instance.m_UITop.IsHidden(false);
        CarPlayer.GameStop = true;
        if (type == 1)
        {
            OnBuyGoldBtn(BuyGoldBtn.gameObject);
        }
        else if (type == 2)
        {
            OnBuyGemBtn(BuyGemBtn.gameObject);
        }
        UIManager.m_Instance.ESC.SetActive(false);
    }

    private void OnBackBtn(GameObject go)
    {
        // The top bar is hidden only when no VIP panel still needs it.
        if (!IsOpen)
        {
            UIManager.m_Instance.m_UITop.IsHidden(true);
        }
        gameObject.SetActive(false);
        CarPlayer.GameStop = true;
    }
}
