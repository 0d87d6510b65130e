/*
 * Handles a crash with this obstacle. Nothing happens while the deceleration skill is active,
 * while either invincibility flag is set, or when IsJump is false. Otherwise the speed cap drops
 * to the base move speed, the crash is counted and recorded, rotation stops, and this object is
 * thrown up and forward with physics.
 */
using UnityEngine;
/* 撞车 */
public class A_减速 : IAction 
{
	public override void Do()
	{
		if(false == CarPlayer.InitCarPlayer().SpecialSkill_IsDeceleration)
		{
			if(CarPlayer.IsInvincible){
				return;
			}
			if(CarPlayer.IsInvincible1){
				return;
			}
			if(false == CarPlayer.InitCarPlayer().IsJump){
				return;
			}
			// The current cap is replaced by the plain move speed, which removes any boost that
			// was in effect.
			CarPlayer.CurrentMaxSpeed = CarPlayer.CarMovespeed;
			CarPlayer.SetCarSpeedType(1, 0);
			// This counter is read at level end by the crash-based tasks such as PZNumber and
			// NOPZ.
			CarPlayer.CarCrashNumber++;
			
			CarPlayer.CollisionStatistics();
			//停止旋转
			CarPlayer.InitCarPlayer().CarRotationType = 0;
			if(null == gameObject.rigidbody)
			{
				// A light body with no angular drag lets the two forces below launch the object
				// far and let it spin freely.
				Rigidbody rigidbody = gameObject.AddComponent("Rigidbody") as Rigidbody;
				this.rigidbody.mass = 0.5f;
				this.rigidbody.angularDrag = 0;
			}
			gameObject.rigidbody.AddForce(Vector3.up * 2000);
			gameObject.rigidbody.AddForce(Vector3.forward * 3000);
			// The collider becomes a trigger, so the thrown object no longer pushes against the
			// car.
			gameObject.GetComponent<BoxCollider>().isTrigger = true;
		}
	}
}
