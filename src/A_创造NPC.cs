/*
 * Fills the road ahead with NPC cars. One row is placed every 30 units of z up to the maximum
 * distance, with one or two cars per row on distinct random lanes.
 */
using UnityEngine;
/* 创造NPC车辆 */
public class A_创造NPC : IAction
{
	#region 属性
	// 最小数量的NPC
	public int 最小数量的NPC;
	// 最大数量的NPC
	public int 最大数量的NPC;
	/* 起始距离 */
	public float 起始距离;
	/* 最大距离 */
	public float 最大距离;
	/* 汽车模型 */
	public GameObject[] 汽车模型;
	#endregion
	#region 方法
	public override void Do()
	{
		// The loop starts at 1 so that no row spawns at this object's own z. With a maximum
		// distance of 150, rows are placed at offsets 30, 60, 90 and 120.
		for (int i = 1; i < 最大距离 / 30.0f; ++i)
		{
			int cnt = 4;
			//判定NPC生成数量
			if(cnt >= 3)
			{
				// The integer Random.Range excludes its upper bound, so this picks either 1 or 2
				// cars.
				int length = UnityEngine.Random.Range(1,3);
				int[] TrackID = SetTrackID(length);
				
				for(int j=0;j<TrackID.Length;j++)
				{
					int index = UnityEngine.Random.Range(0, 汽车模型.Length);
					// Lanes are 3.2 units apart. IDs -2 to 1 map to x = -6.4, -3.2, 0 and 3.2.
					float x = TrackID[j] * 3.2f;
					float z = transform.position.z + i * 30;
					Vector3 pos = new Vector3(x, 0, z);
					GameObject go = Instantiate(汽车模型[index], pos, 汽车模型[index].transform.rotation) as GameObject;
				}
			}
		}
	}
	
	/// <summary>
	/// Returns length distinct lane IDs drawn from -2 to 1, using rejection sampling until each
	/// slot holds an unseen value.
	/// </summary>
	private int[] SetTrackID(int length)
	{
		int[] TrackIDs = new int[length];
		for (int i = 0; i < length; i++)
			TrackIDs [i] = -3;
		
		int j = 0;
		while (j < length)
		{
			// The upper bound 2 is exclusive, so only four lanes exist. A length above 4 would
			// keep this loop running forever.
			int ID = UnityEngine.Random.Range(-2, 2);
			bool IsRepeat = false;
			for (int i = 0; i < length; i++)
			{
				if (TrackIDs[i] == ID)
					IsRepeat = true;
			}
			if (IsRepeat == false)
			{
				TrackIDs[j] = ID;
				j += 1;
			}
		}
		return TrackIDs;
	}
	#endregion
}
