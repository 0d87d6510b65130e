/*
 * Base for actions run by the same GameObject's TriggerObject; Index orders them, and Trigger
 * caches that component.
 */
using UnityEngine;

public class IAction : MonoBehaviour
{
	public int Index;
	
	private TriggerObject trigger;
	
	public TriggerObject Trigger
	{
		get
		{
			if(trigger == null)
			{
				trigger = GetComponent<TriggerObject>();
			}
			return trigger;
		}
	}
	
	public virtual void Do()
	{}
}
