/*
 * Removes its object after a delay that Start works out from the enabled sources: timeout, audio
 * clip length, longest animation state, or emitter max energy. recycleWhen combines these as the
 * longest or the shortest. A result of zero falls back to 10 seconds. Pooled objects go back
 * through UnityPool.Destroy and others are destroyed; the end-of-level message does the same at
 * once.
 */
using UnityEngine;

public class RecycleAfter : MonoBehaviour 
{
	public enum RecycleWhen {Longest, Shortest}

	public RecycleWhen recycleWhen = RecycleWhen.Longest;

	public bool onEmitEnergyEnd;
	public bool onSoundEnd;
	public bool onAnimationEnd;
	public bool onTimeout;

	public float timeout = 2;

	public Animation animationComponent;
	public AudioSource audioSource;
	public ParticleEmitter emitter;
	
	public bool pooled = false;

	float delay = 0;
	
	AnimationState[] animationStates;
	
	void Awake()
	{
	}
	
	void OnEndOfLevelAutoPool()
	{
		if(pooled)
		{
			Recycle();
		} 
		else
		{
			Destroy(gameObject);
		}
	}
	
	void CalculateDelay()
	{
		float _delay;
		// The timeout seeds delay, and each later source is compared against it.
		if(onTimeout) delay = timeout;
		if(onSoundEnd)
		{
			AudioSource source = audioSource != null ? audioSource : audio;
			if(source.clip != null)
			{
				_delay = source.clip.length;
			} else _delay = 180f;
			// In Shortest mode a delay of 0 means no value yet, so the first source takes it. A
			// timeout of 2 with a 1.5 s clip gives 1.5 in Shortest mode and 2 in Longest.
			if(recycleWhen == RecycleWhen.Longest)
				delay = (_delay >= delay ? _delay : delay);
			else
				delay = (delay == 0 || _delay <= delay ? _delay : delay);
		}
		if(onAnimationEnd)
		{
			_delay = 0f;
			// This reads the Animation on this object and takes the length of its longest state.
			if(animation != null)
			{
				foreach(AnimationState state in animation)
				{
					if(state.length >= _delay)
					{
						_delay = state.length;
					}
				}
			}
			
			if(recycleWhen == RecycleWhen.Longest)
				delay = (_delay >= delay ? _delay : delay);
			else
				delay = (delay == 0 || _delay <= delay ? _delay : delay);
		}
		if(onEmitEnergyEnd)
		{
			_delay = emitter.maxEnergy;
			
			if(recycleWhen == RecycleWhen.Longest)
				delay = (_delay >= delay ? _delay : delay);
			else
				delay = (delay == 0 || _delay <= delay ? _delay : delay);
		}
		delay = delay != 0? delay : 10;
	}
	
	void Start()
	{	
		CalculateDelay();
		Invoke("Recycle", delay);
	}
	
	void Recycle()
	{
		if(pooled)
		{
			UnityPool.Destroy(gameObject);
		} 
		else
		{
			Destroy(gameObject);
		}
	}
}
