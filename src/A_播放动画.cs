/*
 * Plays clip 动画名称 on the active GameObject named 对象名称, stopping early if the object, its Animation
 * or the clip is missing.
 */
using UnityEngine;

public class A_播放动画 : IAction
{
	public string 对象名称;
	public string 动画名称;

	public A_播放动画()
	{

	}

	public override void Do()
	{
		GameObject go = GameObject.Find(对象名称);
		if (go == null)
		{
			Debug.Log(对象名称 + "Not Find");
			return;
		}

		if (go.animation == null)
		{
			return;
		}
		
		if(go.animation.GetClip(动画名称)  == null)
		{
			Debug.Log(对象名称 + "Not Find Anim" + 动画名称);
			return;
		}

		go.animation.Play(动画名称);
	}
}
