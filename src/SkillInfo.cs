using UnityEngine;

/// <summary>
/// Holds the skill upgrade table and stores, for each skill, its level and whether it is owned, as
/// strings in PlayerPrefs. Awake fills in "0" for any key that is missing, so the getters return a
/// parsable value afterwards.
/// </summary>
public class SkillInfo : MonoBehaviour 
{
	/*0. 升级感叹号描述*/
	public static string[] MySkillInfo = new string[] {"增加COMBO的间隔时间|0.2,0.4,0.6,0.8,1,1.2,1.4,1.6,1.8,2|14,18,25,32,45,58,70,85,105|25",
		"增加COMBO的产生距离|3,6,9,12,15,18,21,24,27,30|20,25,35,50,65,80,100,120,150|35",
		"提高车辆的最高时速|3,6,9,12,15,18,21,24,27,30|20,25,35,50,65,80,100,120,150|35",
		"提高车辆的加速性能|3,6,9,12,15,18,21,24,27,30|12,15,20,25,35,50,65,80,100|20",
		"减少车辆失控时的速度损失|3,6,9,12,15,18,21,24,27,30|12,15,20,25,35,50,65,80,100|20",
		"增加车辆的跳跃距离|3,6,9,12,15,18,21,24,27,30|10,13,18,25,33,40,50,60,75|10"};

	
	void Awake () 
	{
		// The keys run from Skill_1 to Skill_6, one per table entry. Existing keys are left alone,
		// so saved levels survive restarts.
		for(int i = 1; i <= MySkillInfo.Length; i++){
			if(!PlayerPrefs.HasKey("Skill_" + i)){
				SetSkillInfoGrade(i,0);
			}
		}
		for(int i = 1; i <= MySkillInfo.Length; i++){
			if(!PlayerPrefs.HasKey("Is_Skill_" + i)){
				SetSkillInfoHave(i,0);
			}
		}
	}
	/// <summary>
	/// Ownership is stored as text, such as "0" or "1", under the key Is_Skill_&lt;id&gt;.
	/// </summary>
	public static void SetSkillInfoHave(int SkillID, int isHave)
	{
		PlayerPrefs.SetString("Is_Skill_"+SkillID,"" + isHave );
	}
	public static string GetSkillInfoHave(int SkillID)
	{
		return PlayerPrefs.GetString("Is_Skill_"+SkillID);
	}
	/*修改等级*/
	public static void SetSkillInfoGrade(int SkillID, int Grade)
	{
		// The level is stored as text. Callers have to parse it back into a number.
		PlayerPrefs.SetString("Skill_"+SkillID,"" + Grade );
	}
	public static string GetSkillInfoGrade(int SkillID)
	{
		// This returns an empty string for an ID that Awake did not set up.
		return PlayerPrefs.GetString("Skill_"+SkillID);
	}
}
