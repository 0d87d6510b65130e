/*
 * Provides one static helper that immediately destroys every child of a given transform.
 */
using UnityEngine;

public class UIGameTools  {

	/// <summary>
	/// 销毁该Transform下所有的子对象
	/// </summary>
	public static void DestroyTransChilds(Transform parent)
	{
		int childs = parent.childCount;
		
		if(childs > 0)
		{
			while(childs > 0)
			{
				Transform child = parent.GetChild(0);
				child.parent = null;
				Object.DestroyImmediate(child.gameObject);
				
				// Re-reading childCount after each removal ends the loop once the parent is empty.
				childs = parent.childCount;

			}
		}
	}

}
