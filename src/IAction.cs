using UnityEngine;

public class IAction : MonoBehaviour
{
	public int Index;
	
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
	
	public virtual void Do()
	{}
}
