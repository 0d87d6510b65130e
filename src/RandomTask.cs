/*
 * Picks one random task when the scene starts and publishes the task list through static arrays.
 * Tasks holds the display text, MaxNumber the target count and TaskType the tag. The same index in
 * each array describes one task, and RandomPropID is the index chosen.
 */
using UnityEngine;

public class RandomTask : MonoBehaviour 
{
	public static int RandomPropID;
	public static string[] Tasks;
	public static int[] MaxNumber;
	public static string[] TaskType;
	public static bool IsRandomTask;
	private int TaskLength = 0;

	void Start () 
	{
		IsRandomTask = false;
		TaskLength = 10;
		// The integer Random.Range excludes its upper bound, so the index is 0 to 9, which matches
		// the array length.
		RandomPropID = UnityEngine.Random.Range(0,TaskLength);

		Tasks = new string[TaskLength];
		// Entries are paired by index. For example, entry 4 has the target 15 in MaxNumber and the
		// tag "MaxCobmo" in TaskType.
		Tasks[0] = "获得金币 200个";
		Tasks[1] = "奔跑 5000米";
		Tasks[2] = "获得金币 400个";
		Tasks[3] = "奔跑 8000米";
		Tasks[4] = "完成Combo 15个";
		Tasks[5] = "完成Combo 20个";
		Tasks[6] = "完成连续Combo 5个";
		Tasks[7] = "完成连续Combo 10个";
		Tasks[8] = "击坏10辆NPC车辆";
		Tasks[9] = "击坏20辆NPC车辆";

		MaxNumber = new int[TaskLength];
		MaxNumber[0] = 200;
		MaxNumber[1] = 5000;
		MaxNumber[2] = 400;
		MaxNumber[3] = 8000;
		MaxNumber[4] = 15;
		MaxNumber[5] = 20;
		MaxNumber[6] = 5;
		MaxNumber[7] = 10;
		MaxNumber[8] = 10;
		MaxNumber[9] = 20;

		// These tags are compared as exact strings by whoever reads them, so their spelling has to
		// match on both sides.
		TaskType = new string[TaskLength];
		TaskType[0] = "jinbi";
		TaskType[1] = "gongli";
		TaskType[2] = "jinbi";
		TaskType[3] = "gongli";
		TaskType[4] = "MaxCobmo";
		TaskType[5] = "MaxCobmo";
		TaskType[6] = "Cobmo";
		TaskType[7] = "Cobmo";
		TaskType[8] = "jihuai";
		TaskType[9] = "jihuai";
	}

	void Update () 
	{
	}
}
