/*
 * Do is empty, so firing this action changes nothing.
 */
using UnityEngine;

public class A_金砖 : IAction {
	public A_金砖()
    {

    }

    public override void Do()
    {
    }
}
