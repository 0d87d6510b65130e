/*
 * A layer-9 collider with CanWork set stops NPCs and notifies the trigger; any layer-15 collider
 * sets CarRanking to 1, a loss for ExceedAI settlement.
 */
using UnityEngine;

public class C_判断进入区域推图终点 : ICondition {
	public C_判断进入区域推图终点()
    {

    }


	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 9 && Trigger.CanWork == true)
		{
			NPCAI.IsMove = false;
			Notify(true);
			Debug.Log ("进入区域@@@@@@@@@@@@@@@@@@@@@@@@@@@");
		}
		if (other.gameObject.layer == 15)
		{
			CarPlayer.CarRanking = 1;
			NPCAI.IsMove = false;
		}
	}

}
