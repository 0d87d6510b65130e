/*
 * Sends a purchase request for one of five fixed items to the Android activity when its buy button
 * is clicked. Start wires the button and fetches the current activity from Unity's UnityPlayer
 * class; BuyGen depends on that activity being set first. BuyGen picks the item by the Type field
 * and builds a comma-separated string of item code, item name and a number. It passes that string
 * to the Android method U3dToAndroid, then stores the three-digit code in UIManager.CPcode.
 */
using UnityEngine;

public class UIGenType : MonoBehaviour
{
    public UIButton BuyBtn;
    /// <summary>
    /// Selects the item in BuyGen; only 0 to 4 do anything, and any other value sends nothing and
    /// leaves CPcode unchanged.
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
            if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "010,小堆钻石,1" });
            else if(UIManager.GameID == "DX") 
                m_activity.Call("U3dToAndroid", new object[] { "10,小堆钻石,1" });
            // CPcode is set even when GameID matched no branch and nothing was sent.
            UIManager.CPcode = "010";
        }
        else if (Type == 1)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "011,大堆金币,3" });
            else if (UIManager.GameID == "DX") 
                m_activity.Call("U3dToAndroid", new object[] { "11,大堆金币,3" });
            UIManager.CPcode = "011";
        }
        else if (Type == 2)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "012,一袋金币,6" });
            else if (UIManager.GameID == "DX") 
                m_activity.Call("U3dToAndroid", new object[] { "12,一袋金币,6" });
            UIManager.CPcode = "012";
        }
        else if (Type == 3)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "013,大袋金币,12" });
            else if (UIManager.GameID == "DX") 
                m_activity.Call("U3dToAndroid", new object[] { "13,大袋金币,12" });
            UIManager.CPcode = "013";
        }
        else if (Type == 4)
        {
            //调用安卓里的方法，支付android平台
            if (UIManager.GameID == "LT" || UIManager.GameID == "YD")
                m_activity.Call("U3dToAndroid", new object[] { "014,满箱金币,18" });
            else if (UIManager.GameID == "DX")
                m_activity.Call("U3dToAndroid", new object[] { "14,满箱金币,18" });
            UIManager.CPcode = "014";
        }
    }
}
