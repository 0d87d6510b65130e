/*
 * Starts a speed boost. It sets the boost duration by game mode, adds the configured time to the
 * player, plays the boost sound if sound is enabled, and switches the car to speed type 2.
 */
using UnityEngine;
/* 加速行驶 */
public class A_加速行驶 : IAction 
{
	#region 属性
	/* 加速行驶的时间 */
	public float 加速行驶的时间 = 5;
	#endregion
	#region 方法
	public override void Do()
	{
		//判断是否再关卡中
		if(CarPlayer.InitCarPlayer().GameModel == 0){
			// Mode 0 uses the configured duration and mode 1 uses a fixed one second. Any other
			// mode keeps the previous AddSpeedTime.
			CarPlayer.AddSpeedTime = 加速行驶的时间;
		}else if(CarPlayer.InitCarPlayer().GameModel == 1){
			CarPlayer.AddSpeedTime = 1.0f;
		}
		
		CarPlayer.IsAddSpeed = true;
		// The configured time is added in every mode, whatever duration was chosen above.
		CarPlayer.InitCarPlayer().AddTime(加速行驶的时间);
		if(SetupInfo.IsPlay){
			GamePlayerUIManager.GetInstance().AddSpeedAudioClip1.Play();
		}
		// 加速
		CarPlayer.SetCarSpeedType(0, 2);
	}
	#endregion
}
