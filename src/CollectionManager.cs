/*
 * Places at most one uncollected fig pickup per run and drops medals at growing intervals ahead of
 * the player car. Lanes come from Random.Range(-1, 3), which gives x of -3.2, 0, 3.2 or 6.4.
 */
using System;
using UnityEngine;

public class CollectionManager : MonoBehaviour
{
	public GameObject[] FigObjs;

	public GameObject Medal;

	public Transform PlayerCar;

	private int CreateMedalLength;

	private int MedalSpace;

	private void Start()
	{
		this.CreateMedalLength = 0;
		this.MedalSpace = UnityEngine.Random.Range(8000, 10000);
		if (CollectionInfo.GetIsFig() == "NO")
		{
			for (int i = 0; i < 4; i++)
			{
				if (CollectionInfo.GetFig(i) == "NO")
				{
					int lane = UnityEngine.Random.Range(-1, 3);
					float x = lane * 3.2f;
					Vector3 position = new Vector3(x, 2f, UnityEngine.Random.Range(1000f, 2000f));
					UnityEngine.Object.Instantiate(this.FigObjs[i], position, this.FigObjs[i].transform.rotation);
					// The break stops after the first missing fig, so only the lowest-numbered
					// uncollected one appears, 1000 to 2000 units ahead.
					break;
				}
			}
		}
	}

	private void Update()
	{
		this.CreateMedal();
	}

	private void CreateMedal()
	{
		// With MedalSpace 9000, the first slot fires at player z 8400 and places a medal at 9000
		// about half the time (roll 51 to 99). The spacing then becomes 9100, so the next slot
		// fires at 17600.
		if (this.PlayerCar.position.z + 600f >= (this.CreateMedalLength + 1) * this.MedalSpace)
		{
			int roll = UnityEngine.Random.Range(0, 100);
			this.CreateMedalLength++;
			if (roll > 50)
			{
				int lane = UnityEngine.Random.Range(-1, 3);
				float x = lane * 3.2f;
				Vector3 position = new Vector3(x, 2f, this.CreateMedalLength * this.MedalSpace);
				UnityEngine.Object.Instantiate(this.Medal, position, this.Medal.transform.rotation);
			}
			this.MedalSpace += 100;
		}
	}
}
