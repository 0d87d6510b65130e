/*
 * Keeps three daily tasks in PlayerPrefs: a stored date, a random group index, a flag per task and
 * progress per task. Awake creates any missing keys. On a new calendar day it rerolls the index
 * and resets every flag to 1 and progress to 0; otherwise it reloads the saved index so that
 * TaskType is filled.
 */
using System;
using UnityEngine;

public class DailyTasksInfo : MonoBehaviour
{
	/// <summary>
	/// Ranges from 0 to 9; task i uses DailyTask_str entry RandomTaskID + i × 10.
	/// </summary>
	public static int RandomTaskID;

	public static int IsTaskComplete1;

	public static int IsTaskComplete2;

	public static int IsTaskComplete3;

	/// <summary>
	/// Entries are |-separated fields, and only the first field, the type key, is read in this
	/// class. The 30 entries form three blocks of ten, one block per task slot.
	/// </summary>
	public static string[] DailyTask_str = new string[]
	{
		"jinbi|单局获得400个金币|400|800",
		"jinbi|单局获得300个金币|300|600",
		"shoujijinbi|游戏模式中累计获得3000个金币|3000|1500",
		"shoujijinbi|游戏模式中累计获得5000个金币|5000|2500",
		"mishu|“极速狂飙”模式单局行驶10000米|10000|1000",
		"leijimishu|“极速狂飙”模式累计行驶100000米|100000|3000",
		"MaxCombo|单局完成连续5个Combo|5|1000",
		"MaxCombo|单局完成连续7个Combo|7|1500",
		"MaxCombo|单局完成连续10个Combo|10|2000",
		"jihuiNPCcar|单局击毁NPC车30辆|30|1000",
		"leijimishu|“极速狂飙”模式累计行驶75000米|75000|2500",
		"jihuiNPCcar|单局击毁NPC车40辆|40|1500",
		"fenshu|“极速狂飙”模式单局获得10000分|10000|1000",
		"jihuiNPCcar|单局击毁NPC车30辆|30|1000",
		"NOPZ|单局未碰撞NPC车辆|0|2000",
		"fenshu|“极速狂飙”模式单局获得20000分|20000|2500",
		"leijiCombo|累计完成100个Combo|100|1000",
		"shoujijinbi|游戏模式中累计获得4000个金币|4000|2000",
		"leijijihuiNPCcar|累计击毁NPC车500辆|500|5000",
		"mishu|“极速狂飙”模式单局行驶15000米|15000|1500",
		"leijijihuiNPCcar|累计击毁NPC车300辆|300|3000",
		"fenshu|“极速狂飙”模式单局获得40000分|40000|4000",
		"MaxCombo|单局完成连续10个Combo|10|2000",
		"NOPZ|单局未碰撞NPC车辆|0|2000",
		"leijiCombo|累计完成200个Combo|200|2000",
		"AllCombo|单局完成25个Combo|25|1000",
		"leijimishu|“极速狂飙”模式累计行驶200000米|200000|5000",
		"AllCombo|单局完成50个Combo|50|2000",
		"NOPZ|单局未碰撞NPC车辆|0|2000",
		"MaxCombo|单局完成连续10个Combo|10|2000"
	};

	public static string[] TaskType = new string[3];

	private void Awake()
	{
		// The local date as yyyy-MM-dd is compared as a string, so the reset happens when this
		// text changes.
		string today = DateTime.Now.ToString("yyyy-MM-dd");
		if (!PlayerPrefs.HasKey("SameDayDate"))
		{
			DailyTasksInfo.SetSameDayDate(today);
		}
		if (!PlayerPrefs.HasKey("DailyRandomTaskID"))
		{
			DailyTasksInfo.SetRandomTaskID();
		}
		for (int i = 0; i < 3; i++)
		{
			if (!PlayerPrefs.HasKey("DailyTaskID_" + i))
			{
				DailyTasksInfo.SetIsDailyTask(i, 1);
			}
			if (!PlayerPrefs.HasKey("Taskprogress_" + i))
			{
				DailyTasksInfo.SetDailyTaskProgress(i, 0);
			}
		}
		if (DailyTasksInfo.GetSameDayDate() != today)
		{
			DailyTasksInfo.SetSameDayDate(today);
			DailyTasksInfo.SetRandomTaskID();
			for (int j = 0; j < 3; j++)
			{
				DailyTasksInfo.SetIsDailyTask(j, 1);
				DailyTasksInfo.SetDailyTaskProgress(j, 0);
			}
		}
		else
		{
			// On the first launch the date was just stored, so this branch also runs and fills
			// TaskType from the newly saved index.
			DailyTasksInfo.GetRandomTaskID();
		}
	}

	public static int GetDailyTaskProgress(int id)
	{
		// Keys are indexed 0 to 2 by task slot, and PlayerPrefs.GetInt returns 0 for a key that
		// has not been set.
		return PlayerPrefs.GetInt("Taskprogress_" + id);
	}

	public static void SetDailyTaskProgress(int id, int Progress)
	{
		PlayerPrefs.SetInt("Taskprogress_" + id, Progress);
	}

	public static void SetRandomTaskID()
	{
		DailyTasksInfo.RandomTaskID = UnityEngine.Random.Range(0, 10);
		for (int i = 0; i < 3; i++)
		{
			// With RandomTaskID 4, the tasks are entries 4, 14 and 24.
			DailyTasksInfo.TaskType[i] = DailyTasksInfo.DailyTask_str[DailyTasksInfo.RandomTaskID + i * 10].Split('|')[0];
		}
		PlayerPrefs.SetInt("DailyRandomTaskID", DailyTasksInfo.RandomTaskID);
	}

	public static int GetRandomTaskID()
	{
		DailyTasksInfo.RandomTaskID = PlayerPrefs.GetInt("DailyRandomTaskID");
		for (int i = 0; i < 3; i++)
		{
			DailyTasksInfo.TaskType[i] = DailyTasksInfo.DailyTask_str[DailyTasksInfo.RandomTaskID + i * 10].Split('|')[0];
		}
		return DailyTasksInfo.RandomTaskID;
	}

	public static void SetIsDailyTask(int id, int yes_no)
	{
		PlayerPrefs.SetInt("DailyTaskID_" + id, yes_no);
	}

	public static int GetIsDailyTask(int id)
	{
		return PlayerPrefs.GetInt("DailyTaskID_" + id);
	}

	public static string GetSameDayDate()
	{
		return PlayerPrefs.GetString("SameDayDate");
	}

	public static void SetSameDayDate(string samedaydate)
	{
		PlayerPrefs.SetString("SameDayDate", samedaydate);
	}

	private void Update()
	{
	}
}
