/*
 * Fires bullets while IsEmission is set. It loads the "zidan" prefab once, then spawns one bullet
 * 10 units ahead on z every 0.1 seconds, playing the bullet sound if sound is enabled, and stops
 * while the game is paused.
 */
using UnityEngine;

public class ShootingManager : MonoBehaviour {

	private GameObject Bullet;
	private float BulletTime = 0;
	public static bool IsEmission = false;
	void Start () 
	{
		IsEmission = false;
		// The prefab is looked up by name in Resources. IsEmission is reset here so firing never
		// carries over from an earlier scene.
		Bullet = Resources.Load("zidan") as GameObject;
	}
	
	//创建子弹
	private void InitBullet(){
		Vector3 pos = new Vector3(transform.position.x,transform.position.y,transform.position.z + 10);
		if(SetupInfo.IsPlay){
			GamePlayerUIManager.GetInstance().zidanAudioClip.Play();
		}
		Instantiate(Bullet, pos, Bullet.transform.rotation);
	}
	
	void Update () 
	{
		if(CarPlayer.GameStop){
			return;
		}
		if(false == IsEmission){
			return;
		}
		BulletTime += Time.deltaTime;
		if(BulletTime >= 0.1f){
			InitBullet();
			// Resetting the timer to 0 discards any leftover time, so at most one bullet spawns
			// per frame.
			BulletTime = 0;
		}
	}
}
