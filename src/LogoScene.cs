/*
 * Shows the logo for the current edition and starts Umeng Analytics with that edition's key and
 * channel. It then keeps the screen awake and loads the Load scene after three seconds.
 */
using UnityEngine;

public class LogoScene : MonoBehaviour 
{
	public GameObject Logo1;
	public GameObject Logo2;
	
	// Use this for initialization
	void Start () 
	{
	   // GameID is set to DX just before the checks, so only the DX branch runs here.
	   UIManager.GameID="DX";

		if(UIManager.GameID=="LT")
		{
			Logo1.SetActive(true);
			Logo2.SetActive(false);
			Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY_LT","联通");	  //联通版
	    	Umeng.Analytics.SetLogEnabled(false);	
		}
		else if(UIManager.GameID=="YD")
		{
			Logo1.SetActive(true);
			Logo2.SetActive(false);
			Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY_YD","移动");	  //移动版
			Umeng.Analytics.SetLogEnabled(false);	
		}
		else if(UIManager.GameID=="DX")
		{
			Logo1.SetActive(false);
			Logo2.SetActive(true);
			Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY_DX","电信");	  //电信版
			Umeng.Analytics.SetLogEnabled(false);	
		}

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		Invoke("Logo",3);
	}
	
	private void Logo()
	{
		Application.LoadLevel("Load");
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
