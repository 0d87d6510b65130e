/*
 * Runs the title screen. It applies the saved music setting and shows the more-games button only
 * on the DX and YD editions. On the OK click it fades the background and opens the loading screen
 * one second later.
 */
using UnityEngine;

public class LoadUIManager : MonoBehaviour 
{
	public UIButton OkBtn;	//OK回车按钮
	public TweenAlpha BJ_Alpha;		//背景黑布
	public AudioSource MainmenuAudioClip;
	public UILoading m_UILoading;
	public UIButton GDBtn; //更多游戏按钮

	private AndroidJavaObject m_activity;

	// Use this for initialization
	void Start () 
	{
		// On a first run the music setting defaults to YES, so the check below plays the menu
		// music.
		if(!PlayerPrefs.HasKey("IsPlay"))		//播放音乐及音效
		{
			SetupInfo.SetPlay("YES");
		}
		
		UIEventListener.Get(OkBtn.gameObject).onClick=OnOkBtn;
		UIEventListener.Get(GDBtn.gameObject).onClick = OnGDBtn;
		
		if(SetupInfo.GetPlay()=="YES")
		{
			MainmenuAudioClip.Play();
		}
		else
		{
			MainmenuAudioClip.Stop ();
		}

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
		m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		
		if(UIManager.GameID == "DX" || UIManager.GameID == "YD")
		{
		   GDBtn.gameObject.SetActive(true);
		}
		else
			GDBtn.gameObject.SetActive(false);
	}

	private void OnGDBtn(GameObject go)
	{			
		m_activity.Call("gengduoGame",string.Empty);		
	}

	private void OnOkBtn(GameObject go)	//OK按钮
	{
		BJ_Alpha.enabled=true;
		// The one-second delay lets the fade run before StartGame opens the loading screen, and
		// hiding the button stops a second press.
		Invoke("StartGame",1);
		go.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
	}

	private void StartGame()
	{
		m_UILoading.Open ();
		m_UILoading.Name="UI";
	}
}
