/*
 * Gas-station pickup. While the game is running it adds time to the player and plays the add-time
 * effect, and each pickup gives less time than the one before.
 */
using UnityEngine;
/* 给玩家增加时间 */
public class A_增加时间 : IAction 
{
	#region 属性
	/* 增加的时间 */
	public float 增加的时间 = 0;
	#endregion
	#region 方法
	public override void Do()
	{
		if(CarPlayer.GameState == 1){
			// The amount added is the current station time plus the skill bonus, so the upgrade
			// adds to every pickup.
			CarPlayer.InitCarPlayer().AddTime(CarPlayer.GasStationTime + CarPlayer.InitCarPlayer().SpecialSkill_AddTime);
			CarPlayer.InitCarPlayer().CarAddTimeEffect.gameObject.SetActive(true);
			CarPlayer.InitCarPlayer().CarAddTimeEffect.Play();
			
			// The station time drops by one per pickup until it reaches 5 and then stays there.
			// For example, 8 goes to 7, 6, 5, 5.
			if(CarPlayer.GasStationTime > 5){
				CarPlayer.GasStationTime--;
			}
		}
		
	}
	#endregion
}
