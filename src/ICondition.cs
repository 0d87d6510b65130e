/*
 * Base for conditions; Notify reports this condition's state to the same GameObject's
 * TriggerObject, which fires once all are true.
 */
using UnityEngine;

public class ICondition : MonoBehaviour
{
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
	

	public void Notify(bool value)
	{
		GetComponent<TriggerObject>().SetCondition(this, value);
	}
}
