/*
 * Runs the IAction components on its GameObject once CanWork is set and every ICondition there has
 * reported true. Conditions are collected lazily into a dictionary, each starting false.
 * SetCondition records a value and retests on true, and enabling CanWork, directly or via
 * defaultTrigger in Awake, retests too.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriggerObject : MonoBehaviour
{
	public bool defaultTrigger = false;
	
	private bool canWork = false;
	Dictionary<ICondition, bool> conditions;
	
	public void Awake()
	{
		if(defaultTrigger == true)
		{
			CanWork = true;
		}
	}
	
	public bool CanWork
	{
		get
		{
			return canWork;
		}
		set
		{
			canWork = value;
			if(canWork == true)
			{
				ConditionInit();
				ConditionTest();
			}
			
		}
	}
	
	private void ConditionTest()
	{
		if(CanWork == false) return;
		
		// With no conditions this passes, so enabling CanWork fires at once. Values are never
		// reset, so a later true notification reruns every action.
		foreach(bool value in conditions.Values)
		{
			if(value == false)
			{
				return;
			}
		}
		
		IAction[] actions = GetComponents<IAction>();
		
		// Ascending Index; Array.Sort is unstable, so equal Index values run in no fixed order.
		System.Array.Sort<IAction>(actions, delegate(IAction a, IAction b){
			if(a.Index < b.Index)
			{
				return -1;
			}
			else if(a.Index > b.Index)
			{
				return 1;
			}
			
			return 0;
		});
		
		foreach(IAction action in actions)
		{
			action.Do();
		}
	}
	
	public void SetCondition(ICondition c, bool value)
	{
		ConditionInit();
		conditions[c] = value;
		
		if(value)
		{
			ConditionTest();
		}
	}
	
	private void ConditionInit()
	{
		if(conditions == null)
		{
			ICondition[] cs = GetComponents<ICondition>();
			conditions = new Dictionary<ICondition, bool>();
			foreach(ICondition c in cs)
			{
				conditions.Add(c, false);
			}
		}
	}
}
