/*
 * Activates 显示的物品 with all its children, skipping when unassigned.
 */
using UnityEngine;

public class A_显示隐藏物品 : IAction
{
    public GameObject 显示的物品;
	public A_显示隐藏物品()
	{
	
	}
	public override void Do()
	{
        if (显示的物品 != null)
        {
            显示的物品.SetActiveRecursively(true);
        }
	}
}
