/*
 * The shared animation clip library: type is the enum of its clip ids, and GetClip loads the clip
 * named after an id from Resources.
 */
using System;
using UnityEngine;

public static class MayhemAnimations
{
	public enum Clip : long
	{
	}
	
	public static readonly Type type = typeof(Clip);
	
	public static AnimationClip GetClip(long ID)
	{
		return Resources.Load(Enum.GetName(type, ID)) as AnimationClip;
	}
}
