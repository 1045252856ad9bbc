/*
 * Sends an InvokerComponent's message at Awake, Start, OnEnable and OnDisable, for each of the
 * four that is assigned. A positive delay schedules the send with Invoke in play mode; in the
 * editor, or with no delay, it is sent immediately.
 */
using UnityEngine;

public partial class AutomaticInvoke : MonoBehaviour
{		
	public InvokerComponent onStart;
	public InvokerComponent onAwake;
	public InvokerComponent onEnabled;
	public InvokerComponent onDisabled;
	
	void Awake()
	{
		if(onAwake != null)
		{
			if((onAwake.delay > 0.0f) && Application.isPlaying)
			{
				// Invoke finds the method by its string name, so renaming an InvokeFunction method
				// breaks the delayed path.
				Invoke("InvokeFunctionAwake", onAwake.delay);
			}
			else
			{
				InvokeFunctionAwake();
			}
		}
	}
	
	void Start()
	{
		if(onStart != null)
		{
			if((onStart.delay > 0.0f) && Application.isPlaying)
			{
				Invoke("InvokeFunctionStart", onStart.delay);
			}
			else
			{
				InvokeFunctionStart();
			}
		}
	}

	void OnEnable()
	{
		if(onEnabled != null)
		{
			if((onEnabled.delay > 0.0f) && Application.isPlaying)
			{
				Invoke("InvokeFunctionEnabled", onEnabled.delay);
			}
			else
			{
				InvokeFunctionEnabled();
			}
		}
	}
	
	void OnDisable()
	{
		if(onDisabled != null)
		{
			if((onDisabled.delay > 0.0f) && Application.isPlaying)
			{
				Invoke("InvokeFunctionDisabled", onDisabled.delay);
			}
			else
			{
				InvokeFunctionDisabled();
			}
		}
	}
	
	void InvokeFunctionAwake()
	{
		onAwake.SendMessage();
	}
	
	void InvokeFunctionStart()
	{
		onStart.SendMessage();
	}
	
	void InvokeFunctionEnabled()
	{
		onEnabled.SendMessage();
	}
	
	void InvokeFunctionDisabled()
	{
		onDisabled.SendMessage();
	}
}
