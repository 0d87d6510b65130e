/*
 * Turns a click on one shop button into a purchase request sent to the current Android activity.
 * Start wires the click handler and caches UnityPlayer.currentActivity. BuyGen chooses a message
 * from the inspector Type and UIManager.GameID, passes it to the Java method U3dToAndroid, and
 * stores the matching code in UIManager.CPcode. The codes run from 010 to 014.
 */
using UnityEngine;

public class UIPlayGenType : MonoBehaviour {
	
	public UIButton BuyBtn;

    public int Type; // 0 -5 
	private AndroidJavaObject m_activity;
	// Use this for initialization
	void Start () {
	
        UIEventListener.Get(BuyBtn.gameObject).onClick = OnBuyBtn;

		// The activity is looked up once and reused by every BuyGen call, so Start must have run
		// before a click.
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
        // Type 0 to 4 selects codes 010 to 014. For example, Type 3 with GameID "LT" sends
        // "013,…,12" and stores "013". Other Types send nothing and leave CPcode as it was.
        if (Type == 0)
        {
			// LT and YD receive the three-digit code and DX the unpadded number. With any other
			// GameID nothing is sent, but CPcode is still stored.
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "010,小堆钻石,1");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "10,小堆钻石,1");
			}
			UIManager.CPcode = "010";
        }
        else if (Type == 1)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "011,大堆金币,3");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "11,大堆金币,3");
			}
			UIManager.CPcode = "011";
        }
        else if (Type == 2)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "012,一袋金币,6");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "12,一袋金币,6");
			}
			UIManager.CPcode = "012";
        }
        else if (Type == 3)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "013,大袋金币,12");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "13,大袋金币,12");
			}
			UIManager.CPcode = "013";
        }
        else if (Type == 4)
        {
			if(UIManager.GameID == "LT" || UIManager.GameID == "YD")
			{
				m_activity.Call("U3dToAndroid", "014,满箱金币,18");
			}else if(UIManager.GameID == "DX")
			{
				m_activity.Call("U3dToAndroid", "14,满箱金币,18");
			}
			UIManager.CPcode = "014";
        }
    }
}
