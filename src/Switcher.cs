/*
 * Holds named values of a UI element's parts. TryGetComponent gives the part of that name, or null.
 */
using UnityEngine;
using System.Collections.Generic;

public class Switcher : MonoBehaviour
{
	[System.Serializable]
	public class SwitchedComponent
	{
		public string name;
		public string genericValue;
	}
	
	public List<SwitchedComponent> components = new List<SwitchedComponent>();
	
	public SwitchedComponent TryGetComponent(string componentName)
	{
		foreach(SwitchedComponent component in components)
		{
			if(component.name == componentName)
			{
				return component;
			}
		}
		return null;
	}
}
