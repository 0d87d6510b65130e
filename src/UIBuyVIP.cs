/*
 * VIP purchase panel. Open shows it with the top bar, hides the buy button when vip is 1, and
 * raises the IsOpen flags of UIGoldMall and NONetwork. The back button or Escape undoes this.
 * Buying sends a request string to the Android activity through its U3dToAndroid method.
 */
using UnityEngine;

public class UIBuyVIP : MonoBehaviour
{
    public UIButton BuyVip;
    public UIButton BackBtn;
    private AndroidJavaObject m_activity;

    void Start()
    {
        UIEventListener.Get(BuyVip.gameObject).onClick = OnBuyVIP;
        UIEventListener.Get(BackBtn.gameObject).onClick = OnBackBtn;

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // OnBuyVIP calls this activity, so Start must have run before a purchase.
        m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    private void OnBackBtn(GameObject go)
    {
        // Clearing UIGoldMall.IsOpen lets the gold mall's back button hide the top bar again.
        UIGoldMall.IsOpen = false;
        NONetwork.IsOpen = false;
        gameObject.SetActive(false);
        UIManager.m_Instance.m_UITop.IsHidden(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtn(BackBtn.gameObject);
        }
    }

    public void BuyVIPSDK()
    {
		// The coroutine runs on this component and stops if this panel's GameObject is
		// deactivated.
		StartCoroutine(HttpManager.GetInstance().BuyVIP());
    }

    public void OnBuyVIP(GameObject go) 
    {
        // Only these GameID values send a request; any other sends nothing, yet CPcode is still
        // set to "015".
        if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
        {
            m_activity.Call("U3dToAndroid", "015,VIP月卡,15");
        }
        else if (UIManager.GameID == "DX")
        {
            m_activity.Call("U3dToAndroid", "15,VIP月卡,15");
        }
        UIManager.CPcode = "015";
    }

    public void Open()
    {
        if (UIManager.m_Instance.m_UITop.vip == 1)
        {
            BuyVip.gameObject.SetActive(false);
        }
        else
        {
            BuyVip.gameObject.SetActive(true);
        }

        NONetwork.IsOpen = true;
        UIGoldMall.IsOpen = true;
        UIManager.m_Instance.m_UITop.IsHidden(false);
        gameObject.SetActive(true);
    }
}
