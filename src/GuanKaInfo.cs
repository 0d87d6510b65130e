/*
 * Keeps level progress in PlayerPrefs for five groups of ten stages: a star count per stage under
 * keys like "2_7", one overall "Maxguanka" value, one "Maxguanka_n" value per group and a
 * "GuankaNum" selection. Start writes defaults only for keys that are missing, so saved progress
 * survives. The static getters can be called from anywhere, and before Start has run they read 0.
 */
using UnityEngine;

public class GuanKaInfo : MonoBehaviour {

	/// <summary>
	/// Five strings, one per group, each with ten '|'-separated entries, matching the ten stages
	/// the star loops cover.
	/// </summary>
	public static string[] GuanKaDescription = {"至少获得35个金币,2:5;1:500,4000,100,5|至少完成3次超车    COMBO,2:5;1:500,5000,100,5|至少获得40个金币,2:5;1:500,4000,100,5|撞车次数6次以下,2:5;1:500,4000,100,5|连续完成至少5次COMBO,2:5;1:500,5000,100,5|至少击毁25辆车,2:5;1:500,5000,100,5|至少获取45个金币,2:5;1:500,4000,100,5|至少完成12次超车COMBO,2:5;1:500,7000,100,5|不撞车尽快抵达终点,2:5;1:500,4000,100,5|终点前超越对手车辆,2:10;1:1000,6000,200,10",
		"至少获得50个金币,2:5;1:800,4000,200,5|至少完成16次超车COMBO,2:5;1:800,5000,200,5|撞车次数4次以下,2:5;1:800,4000,200,5|连续完成至少10次超车COMBO,2:5;1:800,5000,200,5|不撞车且至少获得40个金币,2:5;1:800,4000,200,5|至少击毁35辆车,2:5;1:800,5000,200,5|至少完成25次超车COMBO,2:5;1:800,7000,200,5|不撞车且至少获得50个金币,2:5;1:800,4000,200,5|不撞车尽快抵达终点,2:5;1:800,4000,200,5|终点前超越对手车辆,2:10;1:2000,6000,400,10",
		"不撞车且至少获得50个金币,2:5;1:1500,4000,300,5|不撞车且至少完成15次超车COMBO,2:5;1:1500,5000,300,5|至少获取80个金币,2:5;1:1500,4000,300,5|撞车次数4次以下,2:5;1:1500,4000,300,5|不撞车且连续完成至少10次超车COMBO,2:5;1:1500,5000,300,5|至少击毁30辆车,2:5;1:1500,5000,300,5|不撞车且至少获取45个金币,2:5;1:1500,4000,300,5|至少完成30次超车COMBO,2:5;1:1500,7000,300,5|不撞车尽快抵达终点,2:5;1:1500,4000,300,5|终点前超越对手车辆,2:10;1:3500,6000,600,10",
		"至少获得100个金币,2:8;1:2500,4000,400,8|不撞车且连续完成至少15次超车COMBO,2:8;1:2500,5000,400,8|不撞车且至少获得60个金币,2:8;1:2500,4000,400,8|不撞车尽快抵达终点,2:8;1:2500,4000,400,8|连续完成至少20次超车COMBO,2:8;1:2500,5000,400,8|至少击毁40辆车,2:8;1:2500,5000,400,8|不撞车且至少完成30次超车COMBO,2:8;1:2500,7000,400,8|不撞车且至少获得80个金币,2:8;1:2500,4000,400,8|不撞车尽快抵达终点,2:8;1:2500,4000,400,8|终点前超越对手车辆,2:16;1:6000,6000,800,16",
		"不撞车且至少获得100个金币,2:10;1:4000,4000,500,10|不撞车且至少完成35次超车COMBO,2:10;1:4000,7000,500,10|续完成至少25次超车COMBO,2:10;1:4000,5000,500,10|不撞车尽快抵达终点,2:10;1:4000,4000,500,10|不撞车且连续完成至少18次超车COMBO,2:10;1:4000,5000,500,10|至少击毁60辆车,2:10;1:4000,5000,500,10|不撞车且至少完成40次超车COMBO,2:10;1:4000,7000,500,10|不撞车且至少获得110个金币,2:10;1:4000,4000,500,10|不撞车且连续完成至少28次超车COMBO,2:10;1:4000,5000,500,10|终点前超越对手车辆,2:50;1:20000,6000,500,50"};

	// Use this for initialization
	void Start () {
	
		// Creates the 50 star keys "1_1" through "5_10" at 0, leaving any that are already saved
		// untouched.
		for(int i = 1; i <= 5; i++){
			
			for(int j = 1; j <= 10; j++){
				
				if(!PlayerPrefs.HasKey(""+i+"_"+j)){
					
					SetStarsNumber(""+i+"_"+j, 0);
					
				}
				
			}
			
		}

		
		// Seeded to 1, so a GuankaLevelInfo with LevelID 1 hides its NOButton on a fresh save.
		if(!PlayerPrefs.HasKey("Maxguanka")){
			
			SetGuankaMaxSchedule(1);
			
		}
		
		// One key per group, "Maxguanka_1" to "Maxguanka_5", each starting at 1.
		for(int i = 1; i <= 5; i++){
			
			if(!PlayerPrefs.HasKey("Maxguanka_"+i)){
				
				SetGuankaMinSchedule(i,1);
				
			}
			
		}
		
		if(!PlayerPrefs.HasKey("GuankaNum")){
			
			SetGuankaNum(1);
			
		}
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static int GetGuankaNum(){
		
		// GetInt without a default returns 0 when the key has not been written yet.
		return PlayerPrefs.GetInt("GuankaNum");
		
	}
	public static void SetGuankaNum(int num){
		
		PlayerPrefs.SetInt("GuankaNum",num);
		
	}
	
	public static int GetGuankaMaxSchedule(){
		
		return PlayerPrefs.GetInt("Maxguanka");
		
	}
	
	public static void SetGuankaMaxSchedule(int guankaID){
		
		PlayerPrefs.SetInt("Maxguanka",guankaID);
		
	}
	
	public static int GetGuankaMinSchedule(int guankaID){
		
		return PlayerPrefs.GetInt("Maxguanka_"+guankaID);
		
	}
	
	public static void SetGuankaMinSchedule(int guankaID, int Schedule){
		
		PlayerPrefs.SetInt("Maxguanka_"+guankaID,Schedule);
		
	}
	
	/// <summary>
	/// Sums the ten stage keys of one group: guankaID 2 reads "2_1" through "2_10", so 3 stars on
	/// "2_1", 2 on "2_4" and 0 elsewhere give 5.
	/// </summary>
	public static int GetAllStars(int guankaID){
		
		int StarsTotal = 0;
		
		for(int i = 1; i <= 10; i++){
			
			StarsTotal +=  GetStarsNumber(""+guankaID+"_"+i);
			
		}
		
		return StarsTotal;
		
	}
	
	/// <summary>
	/// Callers build the key as group_stage, as Start and GetAllStars do.
	/// </summary>
	public static void SetStarsNumber(string guanka, int StarsNumber){
		
		PlayerPrefs.SetInt(guanka,StarsNumber);
		
	}
	public static int GetStarsNumber(string guanka){
		
		return PlayerPrefs.GetInt(guanka);
		
	}
}
