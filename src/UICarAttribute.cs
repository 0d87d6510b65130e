/*
 * Fills a car's stat panel from its '|'-separated record in CarInof.CarAttribute, which is indexed
 * by the 1-based car id minus one. The car's grade string gives, per stat, the index into that
 * stat's comma-separated value list. If any of the car's four skill ids is 2, the speed is raised
 * by a percentage from the skill table and shown in green; skill id 3 does the same for
 * acceleration. Car 10 shows four skill slots, and every other car shows only the first.
 */
using UnityEngine;

public class UICarAttribute : MonoBehaviour
{
	public UILabel m_maxSpeed;

	public UILabel m_accelerate;

	public UILabel m_capacity;

	public UISprite m_rank;

	public UILabel m_name;

	/// <summary>
	/// Indexed 0 to 3 below, so it needs at least four entries.
	/// </summary>
	public UICarEquipSkill[] m_equipSkill;

	public void SetAttributeInfo(int carid )
	{
	
		//专属属性处理
		if( carid == 10)
		{
			for( int i = 0;i < 4;i++)
			{
				m_equipSkill[i].gameObject.SetActive(true);
			}
			for( int i = 0;i < 4;i++)
			{
				m_equipSkill[i].SetSkillIcon();
			}
		}
		else
		{
			m_equipSkill[0].SetSkillIcon();
			m_equipSkill[0].gameObject.SetActive(true);
			m_equipSkill[1].gameObject.SetActive(false);
			m_equipSkill[2].gameObject.SetActive(false);
			m_equipSkill[3].gameObject.SetActive(false);
		}
	
		string[] arr = CarInof.CarAttribute[carid - 1].Split('|');
		m_name.text = arr[9];
		m_rank.spriteName = arr[0];
		string[] gradeArr = CarInof.GetCarGrade(carid).Split(',');
		string[] maxSpeedArr = arr[1].Split(',');
		string[] accelerateArr = arr[2].Split(',');
		string[] capacityArr = arr[3].Split(',');
		
		// The raw value plus 13, times 3.6, truncated: a table value of 27 gives (27 + 13) * 3.6 =
		// 144 KM/H.
		int maxSpeed = (int)( (float.Parse(maxSpeedArr[int.Parse(gradeArr[0])]) + 13f)* 3.6f);

			m_capacity.text = capacityArr[int.Parse(gradeArr[2])] + " %";

		Debug.Log("skill == " + CarInof.GetCarSkill(carid));
		string[] skillArr = CarInof.GetCarSkill(carid).Split(',');
		// Only the first four skill entries are checked, so the skill string must hold at least
		// four comma-separated integers.
		if( int.Parse(skillArr[0]) == 2 || int.Parse(skillArr[1]) == 2 || int.Parse(skillArr[2]) == 2 || int.Parse(skillArr[3]) ==2)
		{
			string[] skillInfoArr = SkillInfo.MySkillInfo[2].Split('|');
			string[] valueArr = skillInfoArr[1].Split(',');
			// An integer percentage is added and the result truncated: with 10, 144 becomes 144 +
			// (int)14.4 = 158.
			maxSpeed += (int)( (float)maxSpeed  * int.Parse(valueArr[int.Parse( SkillInfo.GetSkillInfoGrade(3) )]) /100f );

			m_maxSpeed.text = string.Empty + maxSpeed + " KM/H";
			m_maxSpeed.color = Color.green;
		}
		else
		{
			m_maxSpeed.text = string.Empty + maxSpeed + " KM/H";
			m_maxSpeed.color = Color.white;
		}

		if( int.Parse(skillArr[0]) == 3 || int.Parse(skillArr[1]) == 3 || int.Parse(skillArr[2]) == 3 || int.Parse(skillArr[3]) ==3)
		{
			string[] skillInfoArr = SkillInfo.MySkillInfo[3].Split('|');
			string[] valueArr = skillInfoArr[1].Split(',');
			int accelerateSpeed = int.Parse(accelerateArr[int.Parse( gradeArr[1] )]);
			accelerateSpeed += (int)(accelerateSpeed * float.Parse(valueArr[int.Parse( SkillInfo.GetSkillInfoGrade(4) )])/100f);
			
			m_accelerate.text = string.Empty + accelerateSpeed + " M/S";
			m_accelerate.color = Color.green;
		}
		else
		{
			// Without the skill, the table string is shown as stored, not reparsed.
			m_accelerate.text = accelerateArr[int.Parse( gradeArr[1] )] + " M/S";
			m_accelerate.color = Color.white;
		}
	
	}
}
