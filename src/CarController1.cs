/*
 * Handles the invincible player's contacts with layer 8 NPC cars. It plays a hit sound chosen by
 * the kind of invincibility and, under either kind, scores the NPC once with ZFNumber and a +60
 * popup in GameModel 1.
 */
using UnityEngine;

public class CarController1 : MonoBehaviour {

	public  AudioSource CollisioSource;
	public  AudioSource CollisioSource1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider other)
	{
		if( other.gameObject.layer == 8)
		{
	
			// IsInvincible takes precedence, so CollisioSource1 plays only under IsInvincible1
			// alone.
			if(CarPlayer.IsInvincible)
			{
				if(SetupInfo.IsPlay)
				{
					if(!CollisioSource.isPlaying)
					{
						CollisioSource.Play ();
					}
				}
			}else if(CarPlayer.IsInvincible1)
			{
				if(SetupInfo.IsPlay)
				{
					if(!CollisioSource1.isPlaying)
					{
						CollisioSource1.Play ();
					}
				}
			}


			if(CarPlayer.IsInvincible || CarPlayer.IsInvincible1)
			{
				CarNPCMove npcmove = other.gameObject.GetComponent<CarNPCMove>();
				// Moving the NPC to type 1 stops later contacts from scoring it here again; layer
				// 8 objects must carry CarNPCMove.
				if(npcmove.NPC_CarType == 0)
				{
					CarPlayer.ZFNumber++;
					if(UIManager.GameModel == 1)
					{
						Vector3 FirstVec3 = Camera.main.WorldToScreenPoint(other.gameObject.transform.position);
						FirstVec3.z = 0;
						
						Vector3 EndVec3 = UICamera.currentCamera.ScreenToWorldPoint(FirstVec3);
						
						GameObject zpscore = (GameObject)Instantiate(CarPlayer.InitCarPlayer().ZPScore3D, FirstVec3, CarPlayer.InitCarPlayer().ZPScore3D.transform.rotation);
						zpscore.transform.parent = UICamera.currentCamera.gameObject.transform;
						zpscore.GetComponent<PZScore>().ScoreLB.text = "+60";
						zpscore.GetComponent<PZScore>().SetPos(EndVec3);
					}
					npcmove.NPC_CarType = 1;
				}
			}
		}
	}
}
