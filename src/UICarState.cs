/*
 * Fills a car's attribute panel by passing only the car's id to m_attribute.
 */
using UnityEngine;

/*
 * 车辆属性(UICarState)
 * */
public class UICarState : MonoBehaviour 
{
    public UICarAttribute m_attribute;  // 车辆属性

    public UIHeroCarOwnSkill m_ownCarSkill; // 车辆技能


    public void SetCarStateInfo(Car car)
    {
        m_attribute.SetAttributeInfo(car.m_id);

    }
}
