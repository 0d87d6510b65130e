/*
 * Spawns speed-trigger props, gold pickups and gold bullion ahead of the player in GameModel 1,
 * each on its own slot counter, plus an on-demand gold object at the player's z. Start registers
 * the instance returned by GetInstance, so that returns null until Start has run.
 */
using System;
using UnityEngine;

public class CreatePropManager : MonoBehaviour
{
	public GameObject[] PropAddSpeedTrigger;

	public GameObject[] PropGold;

	public Transform PlayerCar;

	public GameObject AngerValueGold;

	public int PropSpace;

	public int PropGoldSpace;

	private int CreatePropLength;

	private int CreateGoldLength;

	private int CreateGoldBullionLength;

	public GameObject GoldBullionObj;

	public static CreatePropManager PropManager;

	public static CreatePropManager GetInstance()
	{
		return CreatePropManager.PropManager;
	}

	private void Start()
	{
		CreatePropManager.PropManager = this;
		this.CreatePropLength = 0;
		this.CreateGoldLength = 4;
		this.CreateGoldBullionLength = 0;
	}

	public void CreateAngerValueGold()
	{
		Vector3 position = new Vector3(0f, 0f, this.PlayerCar.transform.position.z);
		UnityEngine.Object.Instantiate(this.AngerValueGold, position, this.AngerValueGold.transform.rotation);
	}

	private void Update()
	{
		if (CarPlayer.GameStop)
		{
			return;
		}
		if (UIManager.GameModel == 1)
		{
			this.CreateAddSpeedProp();
			this.CreateGoldProp();
			this.CreateGoldBullionProp();
		}
	}

	private int[] SetTrackID(int length)
	{
		int[] lanes = new int[length];
		for (int i = 0; i < length; i++)
		{
			lanes[i] = -3;
		}
		int j = 0;
		while (j < length)
		{
			int lane = UnityEngine.Random.Range(-1, 3);
			bool taken = false;
			for (int k = 0; k < length; k++)
			{
				if (lanes[k] == lane)
				{
					taken = true;
				}
			}
			if (!taken)
			{
				lanes[j] = lane;
				j++;
			}
		}
		return lanes;
	}

	private void CreateGoldProp()
	{
		// Gold looks five spacings ahead. The counter starts at 4, so the first check passes at
		// once and the first slot is at 5 × PropGoldSpace. Each slot spawns with chance 30 in 100,
		// and a slot skipped during invincibility is still used up.
		if (this.PlayerCar.position.z + this.PropGoldSpace * 5 >= this.CreateGoldLength * this.PropGoldSpace)
		{
			this.CreateGoldLength++;
			if (CarPlayer.IsInvincible)
			{
				return;
			}
			int roll = UnityEngine.Random.Range(0, 100);
			if (roll >= 70)
			{
				int lane = UnityEngine.Random.Range(-1, 3);
				int prefab = UnityEngine.Random.Range(0, this.PropGold.Length);
				// Gold prefab 1 is kept out of lane 2 (x 6.4) by shifting it to lane 1.
				if (prefab == 1 && lane == 2)
				{
					lane = 1;
				}
				float x = lane * 3.2f;
				float z = this.CreateGoldLength * this.PropGoldSpace;
				Vector3 position = new Vector3(x, 0f, z);
				UnityEngine.Object.Instantiate(this.PropGold[prefab], position, this.PropGold[prefab].transform.rotation);
			}
		}
	}

	private void CreateGoldBullionProp()
	{
		// Bullion segment k starts at k × GoldBullionLength. A drop goes at a random z from 100
		// into the segment to its end, and it fires once the player is within 100 of the segment
		// start, so the first drop comes immediately.
		if (this.PlayerCar.position.z + 100f >= this.CreateGoldBullionLength * CarPlayer.GoldBullionLength)
		{
			int lane = UnityEngine.Random.Range(-1, 3);
			float x = lane * 3.2f;
			float z = UnityEngine.Random.Range(CarPlayer.GoldBullionLength * this.CreateGoldBullionLength + 100f, CarPlayer.GoldBullionLength * (this.CreateGoldBullionLength + 1));
			Vector3 position = new Vector3(x, 2f, z);
			UnityEngine.Object.Instantiate(this.GoldBullionObj, position, this.GoldBullionObj.transform.rotation);
			this.CreateGoldBullionLength++;
		}
	}

	private void CreateAddSpeedProp()
	{
		if (this.PlayerCar.position.z + this.PropSpace >= (this.CreatePropLength + 1) * this.PropSpace)
		{
			this.CreatePropLength++;
			// Spacing grows by 100 before z is computed. With PropSpace 500, the first prop fires
			// at player z 500 and is placed at 600; the next fires at player z 600 and is placed
			// at 1400.
			this.PropSpace += 100;
			int num = UnityEngine.Random.Range(0, 100);
			int lane = UnityEngine.Random.Range(-1, 3);
			int prefab = UnityEngine.Random.Range(0, 5);
			// One time in five, prefab 0 is used and limited to lanes -1 and 0; otherwise prefab 1
			// goes in any lane.
			if (prefab == 0)
			{
				lane = UnityEngine.Random.Range(-1, 1);
			}
			else
			{
				prefab = 1;
			}
			float x = lane * 3.2f;
			float z = this.CreatePropLength * this.PropSpace;
			Vector3 position = new Vector3(x, 0f, z);
			UnityEngine.Object.Instantiate(this.PropAddSpeedTrigger[prefab], position, this.PropAddSpeedTrigger[prefab].transform.rotation);
		}
	}
}
