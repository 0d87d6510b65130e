using UnityEngine;

public class ICondition : MonoBehaviour
{
	private TriggerObject t;
	public TriggerObject Trigger
	{
		get
		{
			if(t == null)
			{
				t = GetComponent<TriggerObject>();
			}
			return t;
		}
	}
	

	public void Notify(bool value)
	{
		GetComponent<TriggerObject>().SetCondition(this, value);
	}
}
