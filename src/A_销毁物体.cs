/*
 * Destroys 要销毁的物体 after 延迟销毁时间 seconds, or at frame end when 0.
 */
using UnityEngine;

public class A_销毁物体 : IAction
{
	public GameObject 要销毁的物体;
	public float 延迟销毁时间 = 0;
	
	public A_销毁物体()
	{

	}

	public override void Do()
	{
		Destroy(要销毁的物体, 延迟销毁时间);
	}
}
