/*
 * Turns scripts and renderers on or off by the current quality level. Each entry has a threshold
 * and is on when the level is at or above it. Update reapplies this only when the level differs
 * from the last one seen; lastQuality starts at -1, so the first Update always applies it.
 */
using UnityEngine;

public class QualitySettingActivator : MonoBehaviour 
{
	[System.Serializable]
	public class ScriptQuality
	{
		public Behaviour script;
		
		public int qualityThreshold;
	}
	
	[System.Serializable]
	public class RendererQuality
	{
		public MonoBehaviour renderer;
		
		public int qualityThreshold;
	}
	
	public ScriptQuality[] scriptQualitySettings;
	public RendererQuality[] rendererQualitySettings;
	
	int lastQuality = -1;	
	
	int disabledLayer = 0;
	
	void Start()
	{
		// The layer is resolved in Start, which runs before the first Update, so it is set before
		// SetQualitySettings uses it.
		disabledLayer = LayerMask.NameToLayer("Disabled");
	}
	
	void SetQualitySettings()
	{
		int level = QualitySettings.GetQualityLevel();
		
		foreach(ScriptQuality scriptQualitySetting in scriptQualitySettings)
		{
			if(scriptQualitySetting.script == null)
			{
				continue;
			}
			
			if(level >= scriptQualitySetting.qualityThreshold)
			{
				scriptQualitySetting.script.enabled = true;
			} 
			else
			{
				scriptQualitySetting.script.enabled = false;
			}
		}
		
		foreach(RendererQuality rendererQualitySetting in rendererQualitySettings)
		{
			if(rendererQualitySetting.renderer == null)
			{
				continue;
			}
			
			// Renderers are switched by layer, not by their enabled flag. Each is first moved to
			// the Disabled layer, then to VfxEnderer if the level meets its threshold; level 1
			// with threshold 2 leaves it on Disabled.
			rendererQualitySetting.renderer.gameObject.layer = disabledLayer;
			if(level >= rendererQualitySetting.qualityThreshold)
			{
				rendererQualitySetting.renderer.gameObject.layer = Layers.VfxEnderer;
			} 
		}
	}
	
	void Update ()
	{
		if(lastQuality != QualitySettings.GetQualityLevel())
		{
			SetQualitySettings();
			lastQuality = QualitySettings.GetQualityLevel();
		}
	}
}
