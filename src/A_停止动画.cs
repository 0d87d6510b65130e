/*
 * Stops the legacy animation on the scene object found by the configured name.
 */
using UnityEngine;

public class A_停止动画 : IAction 
{
	public string 对象名称;
	
	public override void Do()
	{
		// GameObject.Find searches by name, so if several objects share the name, only one of them
		// is stopped.
		GameObject.Find(对象名称).animation.Stop();
	}
}
