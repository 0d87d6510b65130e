/*
 * Shows one skill slot's icon. The slot reads the id at position SkillNumber of the current car's
 * comma-separated skill list and maps ids 0 to 5 to sprites "jineng1" to "jineng6", and -1 to no
 * sprite.
 */
using UnityEngine;

public class UICarEquipSkill : MonoBehaviour
{
	public UISprite m_skillIcon;

	public UILabel m_rank;

	public int SkillNumber;

	[HideInInspector]
	public int skillId = -1;

	public void SetSkillIcon()
	{
		// The 3D manager's index plus one gives the 1-based car id that GetCarSkill takes.
		int carid = UI3DManager.m_Instance.m_TDCarManager.m_currentIndex + 1;
		string[] skillArr = CarInof.GetCarSkill(carid).Split(',');
		skillId = int.Parse(skillArr[SkillNumber]);
		// An id outside -1 to 5 leaves the previous sprite in place.
		if( skillId == -1)
		{
			m_skillIcon.spriteName = string.Empty;
		}
		//道具百宝箱 增加抽奖次数
		else if( skillId == 0)
		{
			m_skillIcon.spriteName = "jineng1";
		}
		//宝箱加速
		else if( skillId == 1)
		{
			m_skillIcon.spriteName = "jineng2";
		}
		//飞车加速
		else if( skillId == 2)
		{
			m_skillIcon.spriteName = "jineng3";
		}
		//增加气场
		else if( skillId == 3)
		{
			m_skillIcon.spriteName = "jineng4";
		}
		//持续加速
		else if( skillId == 4)
		{
			m_skillIcon.spriteName = "jineng5";
		}
		//喷射阀
		else if( skillId == 5)
		{
			m_skillIcon.spriteName = "jineng6";
		}
	}

}
