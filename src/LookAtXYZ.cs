/*
 * Turns target around the vertical axis to face followObject, which is found by tag after load or
 * on enable. lookAtOn picks when the turn happens: once in Start, or on every LateUpdate. For
 * StartUpdate, the component disables itself in Start.
 */
using UnityEngine;

public class LookAtXYZ : MonoBehaviour, UISpawner.PostLoadMessage
{
	public enum LookAtOn { Start, Update, LateUpdate, StartUpdate, EnableUpdate };
	
	public Transform target;
	
	public Transform followObject;
	public string followObjectTag;
	
	public bool x, y, z;
	public bool reverse;
	
	public bool intialiseOnStart;
	
	public LookAtOn lookAtOn;
	
	public bool LookAtWhenVisible;
	
	void Awake()
	{
	}
	
	void OnDestroy()
	{
		followObject = null;
	}
	
	public void OnPostLoad()
	{
		// FindGameObjectWithTag returns null when no object has the tag yet; followObject then
		// stays unset.
		GameObject followGameObject = GameObject.FindGameObjectWithTag(this.followObjectTag);
		if(followGameObject != null) followObject = followGameObject.transform;
	}
	public void OnEnable()
	{
		if(this.followObject == null)
		{
			OnPostLoad();
		}
	}

	public void Start()
	{
		if(lookAtOn == LookAtOn.Start)
		{
			LookAt();
		}
		else if(lookAtOn == LookAtOn.StartUpdate)
		{
			enabled = false;
		}
	}
	
	void OnBecameInvisible() 
	{
		// Disabling the component stops LateUpdate, so with LookAtWhenVisible set the turning
		// happens only while a renderer on this object is visible.
		if(LookAtWhenVisible == true) 
		{
			enabled = false;
		}
	}
	
	void OnBecameVisible() 
	{
		if(LookAtWhenVisible == true) 
		{
			enabled = true;
		}
	}
	
	public void LookAt()
	{
		if(target && followObject)
		{
			Vector3 look = followObject.position - target.position;
			look.Normalize();
			if(reverse)
			{
				look = -look;
			}
			
			// Not lerping, snapping.
			Quaternion angle = target.rotation;
			Vector3 angleEuler = angle.eulerAngles;
			
			Quaternion lookAtRotation = Quaternion.LookRotation(look, new Vector3(0, 1, 0));
			Vector3 lookAtEuler = lookAtRotation.eulerAngles;
			// Only the yaw of the look rotation is kept, so the target stays level: a follow
			// object one unit ahead and one unit above gives the same turn as one straight ahead.
			Vector3 lookAtEulerFinal = new Vector3(0, lookAtEuler.y, 0);
	
			target.rotation = Quaternion.Euler(lookAtEulerFinal);
		}
	}
	
	
    void Update()
    {
    }

	void LateUpdate()
	{
		if(target && lookAtOn == LookAtOn.LateUpdate)
		{
			LookAt();
		}
	}
}
