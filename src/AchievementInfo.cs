/*
 * Keeps a static table of achievement definitions and stores per-achievement progress and a string
 * flag in PlayerPrefs. Counters are keyed by the caller's string as is, while flags use
 * "Achievement_" plus an int. Both getters write a default ("NO" or 0) the first time a missing
 * key is read, so a read can also save a value.
 */
using UnityEngine;

public class AchievementInfo : MonoBehaviour {
	/// <summary>
	/// Each entry has five '|'-separated fields: an id, a tier number, display text, a number
	/// matching the count in the text, and a comma-separated pair. The tier repeats within
	/// choujiang (1, 1, 2, 2, 3), so it is not a unique index.
	/// </summary>
	public static string[] Achievement={
		"leijijinbi|1|累计获得10000个金币|10000|1,1000",
		"leijijinbi|2|累计获得30000个金币|30000|2,3",
		"leijijinbi|3|累计获得100000个金币|100000|2,10",

		"leijimishu|1|累计行驶100000米|100000|1,1000",
		"leijimishu|2|累计行驶500000米|500000|2,3",
		"leijimishu|3|累计行驶1000000米|1000000|2,10",
		
		"leijijiasu|1|累计使用加速道具50次|50|1,1000",
		"leijijiasu|2|累计使用加速道具150次|150|2,3",
		"leijijiasu|3|累计使用加速道具300次|300|2,10",
		
		"leijibaohu|1|累计使用保护道具50次|50|1,100",
		"leijibaohu|2|累计使用保护道具150次|150|2,3",
		"leijibaohu|3|累计使用保护道具300次|300|2,10",
		
		
		"leijiqiang|1|累计使用攻击道具50次|50|1,100",
		"leijiqiang|2|累计使用攻击道具150次|150|2,3",
		"leijiqiang|3|累计使用攻击道具300次|300|2,10",
		
		"leijicombo|1|累计获得COMBO100个|100|1,1000",
		"leijicombo|2|累计获得COMBO500个|500|2,3",
		"leijicombo|3|累计获得COMBO1000个|1000|2,10",
		
		"leijijihuiche|1|累计销毁200辆NPC车|200|1,1000",
		"leijijihuiche|2|累计销毁800辆NPC车|800|2,3",
		"leijijihuiche|3|累计销毁1500辆NPC车|1500|2,10",

		"choujiang|1|抽奖1次|1|1,1000",
		"choujiang|1|抽奖5次|5|1,2500",
		"choujiang|2|抽奖10次|10|2,3",
		"choujiang|2|抽奖20次|20|2,5",
		"choujiang|3|抽奖50次|50|2,10",
		
		"leijisuijidaoju|1|累计吃到随机道具50次|50|1,1000",
		"leijisuijidaoju|2|累计吃到随机道具100次|100|2,3",
		"leijisuijidaoju|3|累计吃到随机道具300次|300|2,10"
	};

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both branches write the same value, so this always overwrites the flag.
	/// </summary>
	public static void SetIsYes(int type,string IsYes){
		if(!PlayerPrefs.HasKey("Achievement_"+type)){
			PlayerPrefs.SetString("Achievement_"+type,IsYes);
		}else{
			PlayerPrefs.SetString("Achievement_"+type,IsYes);
		}
	}
	
	/// <summary>
	/// A missing key is saved as "NO" and then returned, so the next HasKey check finds it.
	/// </summary>
	public static string GetIsYes(int type){
		if(!PlayerPrefs.HasKey("Achievement_"+type)){
			PlayerPrefs.SetString("Achievement_"+type,"NO");
		}
		
		return	PlayerPrefs.GetString ("Achievement_"+type);
	}

	public static void SetAchievement(string Type,int num){
		if(!PlayerPrefs.HasKey(Type)){
			PlayerPrefs.SetInt(Type,num);
		}else{
			PlayerPrefs.SetInt(Type,num);
		}
	}

	/// <summary>
	/// The key is the caller's string with no prefix, so it shares PlayerPrefs space with other
	/// keys.
	/// </summary>
	public static int GetAchievement(string Type){
		if(!PlayerPrefs.HasKey(Type)){
			PlayerPrefs.SetInt(Type,0);
		}

		return	PlayerPrefs.GetInt (Type);
	}
}
