/*
 * Starts the gun power-up, timed by PropGunTime, and shows the gun object.
 */
using UnityEngine;

public class A_枪道具 : IAction
{
	public A_枪道具()
    {

    }

    public override void Do()
    {
		CarPlayer.IsGun = true;
		CarPlayer.MaxGunTime = GamePlayerUIManager.GetInstance().PropGunTime;
		CarPlayer.InitCarPlayer().GunObj.SetActive(true);
		GunAnimation.dir = 1;
    }

}
