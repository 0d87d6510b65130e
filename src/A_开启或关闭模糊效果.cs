/*
 * Turns camera motion blur and the gold camera effect on or off together, according to the
 * configured flag.
 */
using UnityEngine;
/*开启或关闭模糊效果*/
public class A_开启或关闭模糊效果 : IAction 
{
	#region 属性
	/* 是否开启模糊效果 */
	public bool 是否开启模糊效果;
	#endregion
	#region 方法
	public override void Do()
	{
		// Both effects always follow the same flag, so neither can be on while the other is off.
		if(是否开启模糊效果)
		{
			CarPlayer.InitCarPlayer().motionblur.enabled = true;
			CarPlayer.InitCarPlayer().CamearCarGoldEffect.SetActive(true);
		}
		else
		{
			CarPlayer.InitCarPlayer().motionblur.enabled = false;
			CarPlayer.InitCarPlayer().CamearCarGoldEffect.SetActive(false);
		}
	}
	#endregion
}
