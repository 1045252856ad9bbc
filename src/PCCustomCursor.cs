/*
 * Custom cursor with pointer and crosshair transforms, a UI camera and a world depth for
 * placement, a shoot animation on the crosshair, and UI toggles that show which cursor state is
 * chosen. OnEnable brings those toggles in line with the current state.
 */
using UnityEngine;

public class PCCustomCursor : MonoBehaviour
{
    public enum CursorState { Pointer, Crosshair }

    private static PCCustomCursor instance;

    public Transform crosshair;
    public Transform pointer;

    public Transform cursorPosition;

    public Camera uiCamera;

    public float zCursorWorldDepth;

    public bool dontUseCustomCursorOverride;
    public bool useCustomCursor;

    private CursorState cursorState;

    private Renderer[] pointerRenderers;
    private Renderer[] crosshairRenderers;

    public AnimationClip shootAnimation;
    public Animation crosshairAnimationNode;
    private string shootAnomationName;

    public UIToggle[] crosshairToggles;

    public bool useForPowerWeapons;

    public bool alwaysShowScreenCursor;

    private InputManager inputManager;

    //Standard Unity3D Methods
    void Awake()
    {
    }

    public void Shoot()
    {
    }

    // Use this for initialization
    void Start()
    {
        // InputManager is fetched in Start, after every object's Awake has run.
        inputManager = InputManager.GetInputManager();
    }

    void OnEnable()
    {
        // Calls LateUpdate once right away, rather than waiting for the next frame, before the
        // toggles are synced.
        LateUpdate();

        int toggleSelected = 0;
        // Pointer maps to toggle 0 and Crosshair to toggle 1, so crosshairToggles needs at least
        // two entries.
        switch (cursorState)
        {
            case CursorState.Pointer:
                {
                    toggleSelected = 0;
                }
                break;
            case CursorState.Crosshair:
                {
                    toggleSelected = 1;
                }
                break;
        }
        // Every toggle is cleared through DeactiveWithoutNotify before the selected one alone is
        // activated.
        foreach(UIToggle toggle in crosshairToggles)
        {
            toggle.DeactiveWithoutNotify();
        }
        crosshairToggles[toggleSelected].Active();
    }

    // Update is called once per frame
    void LateUpdate()
    {
    }

    //Public Methods
    public static void TurnOnCursorStatic(bool save)
    {
    }

    public void TurnOnCursor(bool save)
    {
    }

    public static void TurnOffCursorStatic(bool save)
    {
    }

    public void TurnOffCursor(bool save)
    {
    }

    public void SetCursorState(CursorState newState)
    {
    }

    public void OffScreen()
    {
        cursorPosition.localPosition = new Vector3(-10000f, -10000f, zCursorWorldDepth);
    }
}
