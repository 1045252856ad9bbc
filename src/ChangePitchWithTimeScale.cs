/*
 * Scales the audio pitch by the pause controller's non-zero time scale raised to
 * timeScaleEffectFactor: at scale 0.5, factor 1 halves the pitch and factor 0 leaves it unchanged.
 * Disabling restores the pitch stored in Awake.
 */
using UnityEngine;

public class ChangePitchWithTimeScale : MonoBehaviour
{
	public float timeScaleEffectFactor = 1f;
	
	private float originalPitch;
	
	private PauseGameControl pauseController = null;
	
    void Awake()
    {
        originalPitch = audio.pitch;
    }
	
	void Start()
	{
		pauseController = CachedUniqueTagObjectMap.FindWithUniqueTag("Persist").GetComponent<PauseGameControl>();
	}

    void Update()
    {
        if (pauseController != null)
        {
            audio.pitch = originalPitch * Mathf.Pow(pauseController.GetNonZeroTimeScale, timeScaleEffectFactor);
        }
    }
	
	void OnDisable()
	{
		audio.pitch = originalPitch;
	}
}
