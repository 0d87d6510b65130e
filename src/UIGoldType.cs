/*
 * Turns a click on one shop button into a purchase request sent to the current Android activity.
 * Start wires the click handler and caches the activity from UnityPlayer.currentActivity. BuyGen
 * then picks a message by the inspector-set Type and the static UIManager.GameID, calls the Java
 * method U3dToAndroid with it, and records the matching code in UIManager.CPcode.
 */
using UnityEngine;

public class UIGoldType : MonoBehaviour {

    public UIButton BuyBtn;

    public int Type; // 0 -5 
	private AndroidJavaObject m_activity;
	// Use this for initialization
	void Start () {
	
        UIEventListener.Get(BuyBtn.gameObject).onClick = OnBuyBtn;

		// The activity is fetched once here and reused by every later BuyGen call, so Start has to
		// run before the button is clicked.
		AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnBuyBtn(GameObject go)
    {
       BuyGen();
    }

    public void BuyGen()
    {
        // Types 0 to 4 each map to one item code. For example, Type 2 with GameID "DX" sends
        // "7,…,6" and stores "007". Any other Type sends nothing and leaves CPcode unchanged.
        if (Type == 0)
        {
			// LT and YD get the code zero-padded to three digits and DX gets the bare number. For
			// any other GameID no call is made, but CPcode below is still set.
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "005,小堆金币,1");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "5,小堆金币,1");
			}
			UIManager.CPcode = "005";
        }
        else if (Type == 1)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "006,大堆金币,3");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "6,大堆金币,3");
			}
			UIManager.CPcode = "006";
        }
        else if (Type == 2)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "007,一袋金币,6");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "7,一袋金币,6");
			}
			UIManager.CPcode = "007";
        }
        else if (Type == 3)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "008,大袋金币,12");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "8,大袋金币,12");
			}
			UIManager.CPcode = "008";
        }
        else if (Type == 4)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "009,满箱金币,18");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "9,满箱金币,18");
			}
			UIManager.CPcode = "009";
        }
    }

}
