/*
 * Holds per-build restriction data: an array of Restrictions with an include or exclude mode, plus
 * per-entry overrides for materials, fonts, text mesh strings, local scale and local position.
 * Each nested class pairs a Restrictions or AspectRatio key with the value it applies to.
 */
using UnityEngine;

public class BuildRestrictions : MonoBehaviour {
	/// <summary>
	/// buildRestrictionType selects one of these two modes for the restrictions array.
	/// </summary>
	public enum RestrictionType {
		IncludeIn,
		ExcludeFrom
	}
	
	[System.Serializable]
	public class MaterialPerRestriction {
		public Restrictions restrictions;
		public Material[] mat;
		
		public MaterialPerRestriction(Restrictions _restrictions, Material[] _mat){
			restrictions = _restrictions;
			mat = _mat;
		}
	}
	
	[System.Serializable]
	public class LocalScalePerRestriction {
		public Restrictions restrictions;
	}
	
	[System.Serializable]
	public class LocalScalePerAspectRatio {
		public AspectRatio aspectRatio;
	}
	
	[System.Serializable]
	public class LocalPositionPerRestriction {
		public Restrictions restrictions;
	}
	
	[System.Serializable]
	public class LocalPositionPerAspectRatio {
		public AspectRatio aspectRatio;
	}
	
	[System.Serializable]
	public class FontPerRestriction {
		public Restrictions restrictions;
		public Font font;
		public Material mat;
		
		public FontPerRestriction(Restrictions _restrictions, Font _font, Material _mat){
			restrictions = _restrictions;
			font = _font;
			mat = _mat;
		}
	}
	
	[System.Serializable]
	public class TextMeshTextPerRestriction {
		public Restrictions restrictions;
		public string text;
		
		public TextMeshTextPerRestriction(Restrictions _restrictions, string _text){
			restrictions = _restrictions;
			text = _text;
		}
	}
	
	/// <summary>
	/// The array is kept in serialized data even though the default inspector does not show it.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	public Restrictions[] restrictions;
	public RestrictionType buildRestrictionType;
	public bool debug;
	public bool neverDestroyImmeditely;
	public bool buildTimeOnlyRestrict;
	
	public MaterialPerRestriction[] materialPerRestriction;
	public LocalScalePerRestriction[] localScalePerRestriction;
	public LocalScalePerAspectRatio[] localScalePerAspectRatio;
	public LocalPositionPerRestriction[] localPositionPerRestriction;
	public LocalPositionPerAspectRatio[] localPositionPerAspectRatio;
	/// <summary>
	/// fontPerRestriction is also serialized but hidden from the default inspector.
	/// </summary>
	[HideInInspector]
	public FontPerRestriction[] fontPerRestriction;
	/// <summary>
	/// Despite the field name, each entry is keyed by a full Restrictions, which also covers
	/// content, quality and debug config, not by a platform alone.
	/// </summary>
	public TextMeshTextPerRestriction[] textMeshTextPerPlatform;
}
