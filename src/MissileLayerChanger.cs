/*
 * Moves layerChangeObject to another layer changeAfterTime seconds after Start, and puts it back
 * on its original layer when this component is disabled.
 */
using UnityEngine;

public class MissileLayerChanger : MonoBehaviour
{
    public LayerMask changeToLayer;
    public float changeAfterTime;
    public GameObject layerChangeObject;

    private int defaultLayer;
    private int changeToLayerIndex;

    void Awake()
    {
        defaultLayer = layerChangeObject.layer;
        // Converts a one-bit mask to a layer index: mask 256 gives log2 of 256, which is 8.
        changeToLayerIndex = (int)(Mathf.Log(changeToLayer.value, 2));
    }

    void Start()
    {
        Invoke("ChangeLayer", changeAfterTime);
    }

    void ChangeLayer()
    {
        // Bind to layerChangeObject as we use enabled to turn the change on and off.

        layerChangeObject.layer = changeToLayerIndex;
    }

    void OnDisable()
    {
        layerChangeObject.layer = defaultLayer;
    }
}
