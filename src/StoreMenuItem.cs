/*
 * Holds one store entry's text meshes, afford and equipped materials, icons and confirm slide. The
 * static currentConfirmItem is shared by every instance, and frameCountThreshold is fixed at 2.
 */
using UnityEngine;

public class StoreMenuItem : MonoBehaviour {
	private const int frameCountThreshold = 2;
	
	//Text nodes.
	public TextMesh heading;
	public TextMesh description1;
	public TextMesh description2;
	public TextMesh costText;
	public TextMesh appStoreCostText;
	
	//Materials.
	public Material canAffordMaterial;
	public Material cantAffordMaterial;
	public Material equippedMaterial;
	
	public TextMesh quantityDisplay;
	public Renderer icon;
	public Transform positionNode;
	public Renderer purchasedIcon;
	public UIElement uiElement;
	public SlideOnOff confirmOnOff;
	public Renderer[] confirmRenderers;
	
	private StoreItem storeItem;
	private StoreMenu store;
	private int inputFrameCount;
	
	private static StoreMenuItem currentConfirmItem = null;
}
