/*
 * Adds 1000 to the shared MapLength and moves 移动的地图 there: 1000, then 2000.
 */
using UnityEngine;

public class A_移动地图位置 : IAction
{
    public Transform 移动的地图;
	public A_移动地图位置()
	{
	
	}
	public override void Do()
    {
		CarPlayer.MapLength += 1000;
		Debug.Log("CarPlayer.MapLength == " + CarPlayer.MapLength);
        移动的地图.position = new Vector3(0,0, CarPlayer.MapLength);
	}
}
