/*
 * Places traffic cars on slots CarSpace apart. Start fills the initial stretch, Update adds one
 * slot at a time as the player nears it, and InvincibleTypeCreateCar fills a dense block ahead on
 * demand. A lane index of -1 to 2 maps to x = lane × 3.2 and NPCTrack = lane + 1, so NPCTrack runs
 * from 0 to 3.
 */
using System;
using UnityEngine;

public class CreateNPCCarManager : MonoBehaviour
{
	public GameObject[] CarModel;

	public Transform PlayerCar;

	public int InitLeng;

	public int CarSpace;

	private int CreateChance;

	private int CreateCarLength;

	private void Start()
	{
		// Slots start at 4, so slots 0 to 3 stay empty. Each slot gets one car with chance 2 in 5
		// (roll 3 or 4). CarSpace must be non-zero.
		for (int i = 4; i < this.InitLeng / this.CarSpace; i++)
		{
			int roll = UnityEngine.Random.Range(0, 5);
			if (roll >= 3)
			{
				int count = 1;
				int[] lanes = this.SetTrackID(count);
				for (int j = 0; j < lanes.Length; j++)
				{
					int model = UnityEngine.Random.Range(0, this.CarModel.Length);
					float x = lanes[j] * 3.2f;
					float z = i * this.CarSpace;
					Vector3 position = new Vector3(x, 0f, z);
					GameObject car = UnityEngine.Object.Instantiate(this.CarModel[model], position, this.CarModel[model].transform.rotation) as GameObject;
					CarNPCMove npcMove = car.GetComponent<CarNPCMove>();
					npcMove.NPCTrack = lanes[j] + 1;
				}
			}
		}
		this.CreateCarLength = this.InitLeng / this.CarSpace;
	}

	public void InvincibleTypeCreateCar()
	{
		for (int i = 0; i < 30; i++)
		{
			for (int j = 0; j < 4; j++)
			{
				int roll = UnityEngine.Random.Range(0, 100);
				if (roll < 50)
				{
					int model = UnityEngine.Random.Range(0, this.CarModel.Length);
					float x = (j - 1) * 3.2f;
					// Rows are CarSpace - 55 apart, starting 70 past the player; with CarSpace 100
					// they sit at player z + 115, + 160 and so on for 30 rows, and each lane is
					// filled half the time.
					float z = (i + 1) * (this.CarSpace - 55f) + this.PlayerCar.position.z + 70f;
					Vector3 position = new Vector3(x, 0f, z);
					GameObject car = UnityEngine.Object.Instantiate(this.CarModel[model], position, this.CarModel[model].transform.rotation) as GameObject;
					CarNPCMove npcMove = car.GetComponent<CarNPCMove>();
					npcMove.NPCTrack = j;
					car.tag = "wudimoshicar";
				}
			}
		}
	}

	private void CreateCar()
	{
		if (this.PlayerCar.position.z + 600f >= (this.CreateCarLength + 1) * this.CarSpace)
		{
			// The slot counter advances even while the player is invincible, so no backlog of
			// slots is spawned when invincibility ends.
			this.CreateCarLength++;
			if (CarPlayer.IsInvincible)
			{
				return;
			}
			int roll = UnityEngine.Random.Range(0, 100);
			// The chance is 50 at the start and reaches 99 or more, meaning always, from MapLength
			// 9800. Above 100 (MapLength 10200 and up) two cars spawn, and above 200 (30200 and
			// up) three.
			this.CreateChance = 50 + CarPlayer.MapLength / 200;
			if (roll <= this.CreateChance)
			{
				int count = 1;
				if (this.CreateChance > 200)
				{
					count = 3;
				}
				else if (this.CreateChance > 100)
				{
					count = 2;
				}
				int[] lanes = this.SetTrackID(count);
				for (int i = 0; i < lanes.Length; i++)
				{
					int model = UnityEngine.Random.Range(0, this.CarModel.Length);
					float x = lanes[i] * 3.2f;
					float z = this.CreateCarLength * this.CarSpace;
					Vector3 position = new Vector3(x, 0f, z);
					GameObject car = UnityEngine.Object.Instantiate(this.CarModel[model], position, this.CarModel[model].transform.rotation) as GameObject;
					CarNPCMove npcMove = car.GetComponent<CarNPCMove>();
					npcMove.NPCTrack = lanes[i] + 1;
				}
			}
		}
	}

	private int[] SetTrackID(int length)
	{
		// Entries are seeded with -3, outside the -1 to 2 lane range. Lanes are then drawn by
		// rejection until length distinct ones are found, so a length above 4 never finishes.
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

	private void Update()
	{
		if (CarPlayer.GameStop)
		{
			return;
		}
		this.CreateCar();
	}
}
