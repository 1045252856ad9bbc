/*
 * Holds the setup for a level's day-night lighting: a default lighting clip, material folders,
 * cycle length and scale, fog distances and the sun flare. It also names colour and float shader
 * variables, each paired with the materials that receive it. Its runtime state is a static
 * instance reference, lists of animation states and materials, a progression value and a
 * first-update flag. Its methods cover level setup, per-frame material updates and refreshing
 * material references.
 */
using UnityEngine;
using System.Collections.Generic;

public class DayNightCycle : MonoBehaviour
{
	private List<Material> newMaterials;
	public AnimationClip defaultLightingAnimation;
	private bool dayNightActivated;
	/// <summary>
	/// HideInInspector fields are still serialised with the object but do not appear in the
	/// inspector.
	/// </summary>
	[HideInInspector]
	public int startSelected;
	[HideInInspector]
	public float normalisedStartTime;
	public string dayNightMaterialsFolder;
	public string dayNightDeluxeMaterialsFolder;
	/// <summary>
	/// SerializeField keeps these private values saved with the object, while HideInInspector keeps
	/// them out of the inspector.
	/// </summary>
	[HideInInspector]
	[SerializeField]
	private float internalCycleLength;
	[HideInInspector]
	[SerializeField]
	private float dayNightLengthScale;
	public float fogDistanceStart;
	public float fogDistanceEnd;
	public LensFlare sunFlare;
	[HideInInspector]
	public string ambientName;
	[HideInInspector]
	public string ambientVariableName;
	public Material[] ambientMaterials;
	[HideInInspector]
	public string colour1Name;
	[HideInInspector]
	public string colour1VariableName;
	public Material[] colour1Materials;
	[HideInInspector]
	public string float1Name;
	[HideInInspector]
	public string float1VariableName;
	[HideInInspector]
	public float float1;
	public Material[] float1Materials;
	[HideInInspector]
	public string colour2Name;
	[HideInInspector]
	public string colour2VariableName;
	public Material[] colour2Materials;
	[HideInInspector]
	public string float2Name;
	[HideInInspector]
	public string float2VariableName;
	[HideInInspector]
	public float float2;
	public Material[] float2Materials;
	[HideInInspector]
	public string colour3Name;
	[HideInInspector]
	public string colour3VariableName;
	public Material[] colour3Materials;
	[HideInInspector]
	public string colour4Name;
	[HideInInspector]
	public string colour4VariableName;
	public Material[] colour4Materials;
	public Material[] assetMaterials;
	private float progression;
	private bool firstUpdate;
	private static DayNightCycle dayNightCycleInstance;
	private List<AnimationState> animationStates;
	private List<Material> scratchMaterials;
	
	/// <summary>
	/// Write-only property: it can be assigned but not read.
	/// </summary>
	public float clycleLength
	{
		set
		{
		}
	}
	
	void Awake()
	{
	}
	
	private void InitLevel()
	{
	}
	
	public static void LoseAllMaterialReferences()
	{
	}
	
	private void SetDayNightCycleActive()
	{
	}
	
	void OnLevelWasLoaded(int level)
	{
	}
	
	void Start()
	{
	}
	
	private void SetStateTime()
	{
	}
	
	private void SetMaterialVariables()
	{
	}
	
	public void LateUpdate()
	{
	}
	
	private void SetColourOnMaterials(Color colour, Material[] materials, string variableName)
	{
	}
	
	private void SetFloatOnMaterials(float value, Material[] materials, string variableName)
	{
	}
	
	public void RefreshMatrials(ref List<Material> allMaterials, ref Material[] materials, string variableName)
	{
	}
	
	public void RefreshAllRenders()
	{
	}
}
