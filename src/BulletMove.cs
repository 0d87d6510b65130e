/*
 * Moves a projectile along world +Z at 250 units a second and destroys it after one second. When
 * it hits a MonsterCar in state 0, it marks that car as 3 and spawns an explosion. It may also
 * show a +100 score popup and play a sound.
 */
using UnityEngine;

public class BulletMove : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Destroy (gameObject,1);

	}
	
	// Update is called once per frame
	void Update () {
		transform.position += Time.deltaTime * Vector3.forward * 250;
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "MonsterCar") {
			CarNPCMove car = other.gameObject.GetComponent<CarNPCMove>();
			if(car.NPC_CarType==0){
					if(!CarPlayer.TuiTuIsOver){
						CarPlayer.HitNumber++;
					}
					// Because the block only runs for state 0, a second bullet hitting the same
					// car skips the scoring and the explosion.
					car.NPC_CarType=3;

					GameObject baozha = Resources.Load("baozha")as GameObject;
					Vector3 pos = other.gameObject.transform.position+new Vector3(0,1.8f,0);
					Instantiate(baozha,pos,baozha.transform.rotation);

					if(UIManager.GameModel==1){
					Vector3 sp=Camera.main.WorldToScreenPoint(other.gameObject.transform.position);
						sp.z=0;
						// z is zeroed before the screen point is turned into a UI-camera world
						// point for SetPos.
						Vector3 wp=UICamera.currentCamera.ScreenToWorldPoint(sp);
					GameObject dw=(GameObject)Instantiate(CarPlayer.InitCarPlayer().ZPScore3D,sp,CarPlayer.InitCarPlayer().ZPScore3D.transform.rotation);
						dw.transform.parent=UICamera.currentCamera.gameObject.transform;
						dw.GetComponent<PZScore>().ScoreLB.text="+100";
						dw.GetComponent<PZScore>().SetPos(wp);
					}
				if(SetupInfo.IsPlay){
					GamePlayerUIManager.GetInstance().zidanZCAudioClip.Play();
				}
			}
			// The bullet is removed on any MonsterCar contact, even when the car was not in state
			// 0.
			Destroy(gameObject);
		}

	}
}
