/*
 * Notifies its TriggerObject with true when a layer-9 collider enters, only once CanWork is set.
 */
using UnityEngine;

public class C_判断进入区域 : ICondition
{
	public C_判断进入区域()
    {

    }


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 9 && Trigger.CanWork == true)
		{
			Notify(true);
			Debug.Log ("进入区域@@@@@@@@@@@@@@@@@@@@@@@@@@@");
		}
	}

}
