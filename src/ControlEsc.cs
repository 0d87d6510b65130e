/*
 * Watches for the back key each frame: the DX edition passes it to the Android activity's EsitGame
 * method, and every other edition opens the in-game escape panel.
 */
using UnityEngine;

public class ControlEsc : MonoBehaviour {

		private AndroidJavaObject m_activity;
		// Use this for initialization
		void Start () 
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
			m_activity = jc.GetStatic<AndroidJavaObject>("currentActivity"); 	
		}
		
		// Update is called once per frame
		void Update () 
		{
			if(UIManager.GameID == "DX")
			{
				if(Input.GetKeyDown(KeyCode.Escape))
				{
						//弹出退出游戏界面
						m_activity.Call("EsitGame",string.Empty);
				}
			}
			else
			{
				if(Input.GetKeyDown (KeyCode.Escape))
				{
					UIManager.m_Instance.m_UIEscapeGame.Open();
				}
			}
		}
}
