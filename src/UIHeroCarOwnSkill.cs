/*
 * Rebuilds a set of skill icons under this object, one per car.m_equipNum, and asks its UITable to
 * lay them out again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHeroCarOwnSkill : MonoBehaviour {

	private UITable m_table;
	private List<UICarEquipSkill> skills = new List<UICarEquipSkill>();

	// Use this for initialization
	void Start () {
		m_table = transform.GetComponent<UITable>();
	}

	public void LoadCarOwnSkill(Car car)
	{
		GameObject skillIconPrefab = Resources.Load("UIPrefab/SkillIcon") as GameObject;
		
		UIGameTools.DestroyTransChilds(this.transform);
		skills.Clear ();
		
		int owns = car.m_equipNum;

		// A zero or negative m_equipNum leaves the object empty, since the old icons were already
		// destroyed.
		for (int i = 0; i< owns ; i++)
		{
			GameObject skillIcon = NGUITools.AddChild (gameObject, skillIconPrefab);
			UICarEquipSkill carSkill = skillIcon.GetComponent<UICarEquipSkill>();
			skills.Add(carSkill);
		}
		
		// m_table is found in Start, so a call made before Start skips the relayout.
		if (null != m_table) {
			m_table.repositionNow = true;
		}
	}
}
