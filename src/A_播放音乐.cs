/*
 * When SetupInfo.IsPlay is true, plays the AudioSource on the active GameObject named 音效的名字,
 * silently skipping missing ones.
 */
using UnityEngine;

public class A_播放音乐: IAction
{
	public string 音效的名字;
	
	public A_播放音乐()
	{
		
	}
	
	public override void Do()
	{
		if (SetupInfo.IsPlay == true)
		{
			GameObject go = GameObject.Find(音效的名字);
			if (go != null)
			{
				AudioSource asource = go.GetComponent<AudioSource>();
				if (asource != null)
				{
					asource.Play();
				}
			}
		}
	}
}
