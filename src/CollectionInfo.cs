/*
 * Keeps a daily set of four collectible flags in PlayerPrefs, along with a medal count and an
 * IsFig flag, and mirrors the four flags in the static CollectionFigs array. Start adds any
 * missing keys. It then clears all four flags when the saved day string differs from today's, or
 * otherwise loads them into the array. The static getters and setters read and write the same
 * keys.
 */
using UnityEngine;
using System;

public class CollectionInfo : MonoBehaviour {

	public static string[] CollectionFigs;

	// Use this for initialization
	void Start () 
	{
		CollectionFigs=new string[4];
		// The value only has day precision, and any difference from the saved string, not just a
		// later day, counts as a new day.
		string userTime=DateTime.Now.ToString("yyyy-MM-dd");
		
		if(!PlayerPrefs.HasKey("CollectionDayDate"))
		{
			SetSameDayDate(userTime);
		}

		if(!PlayerPrefs.HasKey("Medal"))
		{
			SetMedal(0);
		}

		if(!PlayerPrefs.HasKey("IsFig"))
		{
			SetIsFig("NO");		
		}
		
		for(int i=0;i<4;i++)
		{
			if(!PlayerPrefs.HasKey("Fig_"+i))
			{
				SetFig(i,"NO");
				CollectionFigs[i]="NO";
			}
		}

		if(GetSameDayDate()!=userTime)
		{
			SetSameDayDate(userTime);

			for(int i=0;i<4;i++)
			{
				SetFig(i,"NO");
				CollectionFigs[i]="NO";
				SetIsFig("NO");
			}
		}
		else
		{
			for(int i=0;i<4;i++)
			{
				CollectionFigs[i]=GetFig(i);
			}
		}
	}

	public static string GetSameDayDate()	//取得日期
	{
		return PlayerPrefs.GetString("CollectionDayDate");
	}

	public static void SetSameDayDate(string samedaydate)	//设定日期
	{
		PlayerPrefs.SetString("CollectionDayDate",samedaydate);
	}

	public static void SetIsFig(string yes_no)
	{
		PlayerPrefs.SetString("IsFig",yes_no);
	}

	public static string GetIsFig()
	{
		return PlayerPrefs.GetString("IsFig");
	}

	public static void SetMedal(int num)
	{
		PlayerPrefs.SetInt("Medal",num);
	}

	public static int GetMedal()
	{
		return PlayerPrefs.GetInt("Medal");
	}

	public static void SetFig(int id,string yes_no)
	{
		PlayerPrefs.SetString("Fig_"+id,yes_no);
	}

	public static string GetFig(int id)
	{
		return PlayerPrefs.GetString("Fig_"+id);
	}
}
