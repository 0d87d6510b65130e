/*
 * In game mode 1, places one copy of the gas-station model at the start of the next map segment
 * along the z axis, based on the player's current score.
 */
using UnityEngine;
/* 创建加油站 */
public class A_创建加油站 : IAction 
{
	#region 属性
	/* 模型 */
	public GameObject 模型;
	#endregion
	
	#region 方法
	public override void Do()
	{
		if(UIManager.GameModel == 1){
			// Truncating the quotient and adding one gives the next segment boundary. For example,
			// a score of 2500 with a map length of 1000 gives segment 3, and z = 3000.
			int segment = (int)(CarPlayer.MyScore / GamePlayerUIManager.MapLength) + 1;
			int length = segment * (int)GamePlayerUIManager.MapLength;
			GameObject Object = (GameObject)GameObject.Instantiate(模型,new Vector3(0,0,length), 模型.transform.rotation);
		}
	}
	#endregion
}
