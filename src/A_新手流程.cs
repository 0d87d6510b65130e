/*
 * Pauses play for tutorial step 新手流程ID; step 9 instead clears the pause and sets GameState to 2.
 */
using UnityEngine;

public class A_新手流程 : IAction
{
    public int 新手流程ID;
	public A_新手流程()
	{
	
	}
	public override void Do()
	{
        CarPlayer.xinshouStop = true;
        CarPlayer.xinshouID = 新手流程ID;
        if (CarPlayer.xinshouID == 9)
        {
            CarPlayer.GameState = 2;
            CarPlayer.xinshouStop = false;
        }
	}
}
