/*
 * Fades a lens flare each frame, using a centre-screen raycast and how directly the camera faces
 * the flare. OnPostLoad caches the main camera, falls back to the flare's own transform, and runs
 * Update once so the colour is set before the next frame.
 */
using UnityEngine;

public class LensFlareFastFade : MonoBehaviour, UISpawner.PostLoadMessage
{
    public float screenBuffer;
    public LayerMask rayMask;
    public Transform lensFlareTransform;

    private LensFlare lensFlare;
    private Camera gameCam;

    void Awake()
    {
        this.lensFlare = GetComponent<LensFlare>();
    }

    void OnDestroy()
    {
        gameCam = null;
    }

    public void OnPostLoad()
    {
        this.gameCam = Camera.main;
        if (this.lensFlareTransform == null)
        {
            this.lensFlareTransform = this.lensFlare.transform;
        }

        Update();
    }

    void Update()
    {
        if (this.lensFlare && this.gameCam && this.lensFlareTransform)
        {
            Ray raycast = this.gameCam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
            RaycastHit raycastHit;

            if (Physics.Raycast(raycast, out raycastHit, float.MaxValue, this.rayMask.value))
            {
                // Both points sit at the hit depth, so this is the screen distance in pixels from
                // the viewport centre to its top-left corner; on a 1920 by 1080 screen that is
                // about 1101.
                float viewportScreen = Vector3.Distance(this.gameCam.ViewportToScreenPoint(new Vector3(0.5f, 0.5f, -raycastHit.distance)),
                    this.gameCam.ViewportToScreenPoint(new Vector3(0.0f, 1.0f, -raycastHit.distance)));

                // A hit whose distance, less screenBuffer, exceeds that value shows the flare at
                // full white. Nearer hits scale alpha by the facing term times FXControl.MapRange
                // of the hit distance over 0 to viewportScreen.
                if (raycastHit.distance - this.screenBuffer > viewportScreen)
                {
                    lensFlare.color = Color.white;
                }
                else
                {
                    Vector3 cameraToFlare = this.lensFlareTransform.position - Camera.main.transform.position;
                    // Dot of the camera's forward vector with the unit direction to the flare: 1
                    // when the flare is dead ahead, 0 at ninety degrees and negative behind the
                    // camera.
                    float alpha = Vector3.Dot(Camera.main.transform.forward, cameraToFlare.normalized);
                    lensFlare.color = new Color(1, 1, 1, alpha *
                        FXControl.MapRange(raycastHit.distance, 0f, viewportScreen, 0f, 1f));
                }
            }
            else
            {
                Vector3 cameraToFlare = this.lensFlareTransform.position - Camera.main.transform.position;
                float alpha = Vector3.Dot(Camera.main.transform.forward, cameraToFlare.normalized);
                lensFlare.color = new Color(1, 1, 1, alpha);
            }
        }
    }
}
