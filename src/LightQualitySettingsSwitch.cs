/*
 * Polls the quality level every frame. When the level changes, it enables or disables this
 * object's Light based on the new level and the lighting options menu's lightsAreOff flag.
 */
using UnityEngine;

public class LightQualitySettingsSwitch : MonoBehaviour
{
    private LayerMask defaultMask, nothing;

    static int lightsOffQualityLevel = 0;
    int lastQuality;

   void Awake()
    {

    }

void Update ()
{
 int newQuality = QualitySettings.GetQualityLevel ();
 // lastQuality starts at 0, so a game that begins at level 0 sees no change, and the light is left
 // alone until the level moves.
 if(lastQuality != newQuality)
 {
  lastQuality = newQuality;
  SetCullingMask(lastQuality);
 }
}
    


void SetCullingMask(int qualityLevel)
{
    LightingOptionsMenu lightingOptionsMenu = transform.root.GetComponentInChildren<LightingOptionsMenu>();
    if(lightingOptionsMenu!=null){
        if(qualityLevel>lightsOffQualityLevel ||lightingOptionsMenu.lightsAreOff==false){
            GetComponent<Light>().enabled=true;
        }else{
            GetComponent<Light>().enabled=false;
        }
    }

}
} 
