/*
 * Shows a screen vignette made of two child objects found by name, a normal one and a damage one.
 * A damage hit shows the damage renderer, plays its "damage" clip and hides the normal vignette.
 * After the damage clip's length, the normal vignette returns, the "normal" clip and particles
 * play, and after that clip's length the damage renderer hides again. Update rescales both
 * children from curves keyed on the main camera's aspect. It also runs in the editor.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class VignetteManager : MonoBehaviour {

	public AnimationClip damageAnimation;
	public AnimationClip returnToNormalAnimation;
	
	public string vignetteDamageName;
	public string vignetteNormalName;
	
	GameObject vignetteNormal;
	GameObject vignetteDamage;
	
	public AnimationCurve aspectToX;
	public AnimationCurve aspectToY;
	public bool enableAspectScaling;
	
	float lastAspect;

	void SetValues() {
		vignetteNormal = transform.Find(vignetteNormalName).gameObject;
		vignetteDamage = transform.Find(vignetteDamageName).gameObject;
		// Overwrites the inspector toggle: scaling is on exactly when both curves are assigned.
		enableAspectScaling = aspectToX != null && aspectToY != null;
	}
	
	void Awake() {
		SetValues();
	}

	void Update() {
		if (enableAspectScaling && vignetteNormal != null && vignetteDamage != null &&
		    lastAspect != Camera.main.aspect) {
		    vignetteNormal.transform.localScale = new Vector3(
		    	aspectToX.Evaluate(Camera.main.aspect),
				aspectToY.Evaluate(Camera.main.aspect),
		    	1);
		    vignetteDamage.transform.localScale = new Vector3(
		    	aspectToX.Evaluate(Camera.main.aspect),
				aspectToY.Evaluate(Camera.main.aspect),		    
		    	1);
		    lastAspect = Camera.main.aspect;
		}
	}
	
	void Start() {
		// Registers the clips under the names "damage" and "normal" that the Play calls use.
		vignetteDamage.GetComponent<Animation>().AddClip(damageAnimation,"damage");
		vignetteDamage.GetComponent<Animation>().AddClip(returnToNormalAnimation,"normal");
	}
	
	void OnEnable() {
	    // References are looked up again if they are missing when the component is enabled.
	    if (vignetteNormal == null || vignetteDamage == null) SetValues();
	    vignetteNormal.GetComponent<Renderer>().enabled = true;
	    vignetteDamage.GetComponent<Renderer>().enabled = false;
	}
	
	public void StartDamageSquence() {
		// Stopping first and resetting the colour to white lets a repeated hit restart the flash
		// from the start.
		vignetteDamage.GetComponent<Animation>().Stop();
		vignetteDamage.GetComponent<Renderer>().material.color = Color.white;
		vignetteDamage.GetComponent<Renderer>().enabled = true;
		vignetteDamage.GetComponent<Animation>().Play("damage");
		PopToNormal();
	}
	
    public void PopToNormal() {
		vignetteNormal.GetComponent<Renderer>().enabled = false;
		StopCoroutine("SwitchRendererOff");
		StartCoroutine("SwitchRendererOff");
	}
	
	IEnumerator SwitchRendererOff() {
		// Times the phases by clip lengths, so changing a clip changes when the renderers switch.
		yield return new WaitForSeconds(damageAnimation.length);
		vignetteNormal.GetComponent<Renderer>().enabled = true;
		vignetteDamage.GetComponent<Animation>().Play("normal");
		vignetteNormal.GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(returnToNormalAnimation.length);

		vignetteDamage.GetComponent<Renderer>().enabled = false;
		vignetteNormal.GetComponent<ParticleSystem>().Stop();
	}
}
