/*
 * Sends a purchase request for one of five coin packs to the Android activity when its buy button
 * is clicked. Start wires the button and fetches the current activity through
 * UnityPlayer.currentActivity, which BuyGen uses for each request. BuyGen picks the pack from Type
 * and builds a comma-separated string of item code, item name and a number. It passes that string
 * to the Android method U3dToAndroid, then records the three-digit code in UIManager.CPcode.
 */
using UnityEngine;

public class UIPlayGoldType : MonoBehaviour
{
    public UIButton BuyBtn;
    /// <summary>
    /// Only values 0 to 4 match a pack; other values send nothing and leave CPcode as it was.
    /// </summary>
    public int Type;

    private AndroidJavaObject m_activity;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(BuyBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnBuyBtn);

        AndroidJavaClass ntAndroid = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = ntAndroid.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnBuyBtn(GameObject go)
    {
        BuyGen();
    }

    public void BuyGen()
    {
        if (Type == 0)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "005,小堆金币,1" });
            else if (UIManager.GameID == "DX")
                m_activity.Call("U3dToAndroid", new object[] { "5,小堆金币,1" });
            // CPcode keeps the padded form for every GameID, even when no request went out.
            UIManager.CPcode = "005";
        }
        else if (Type == 1)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "006,大堆金币,3" });
            else if (UIManager.GameID == "DX")
                m_activity.Call("U3dToAndroid", new object[] { "6,大堆金币,3" });
            UIManager.CPcode = "006";
        }
        else if (Type == 2)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "007,一袋金币,6" });
            else if (UIManager.GameID == "DX")
                m_activity.Call("U3dToAndroid", new object[] { "7,一袋金币,6" });
            UIManager.CPcode = "007";
        }
        else if (Type == 3)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "008,大袋金币,12" });
            else if (UIManager.GameID == "DX")
                m_activity.Call("U3dToAndroid", new object[] { "8,大袋金币,12" });
            UIManager.CPcode = "008";
        }
        else if (Type == 4)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "009,满箱金币,18" });
            else if (UIManager.GameID == "DX")
                m_activity.Call("U3dToAndroid", new object[] { "9,满箱金币,18" });
            UIManager.CPcode = "009";
        }
    }
}
