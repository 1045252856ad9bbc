//http://answers.unity3d.com/questions/949718/ngui-on-click-again-after-finish-ease-tween.html
using UnityEngine;

public class LevelLauncher : MonoBehaviour
{
    // Fields

    //Screen TO launch
    public int levelIndex;

    private PersistantLevelDataManager levelData;
    public UIElement uiElement;
    public UIElement lockedUIElement;
    /// <summary>
    /// Lets other code mark the lock state stale; it is then recomputed on the next Update that
    /// passes the range and visibility checks.
    /// </summary>
    public bool LockedStateDirty
    {
        set { lockedStateDirty = value; }
    }
    bool lockedStateDirty;
    public bool updateLockedState;

    public UIMenuManager uiMenuManager;

    public UIMenu startScreenBackgroundMenu;

    public UIMenu storeMainMenu;
    public UIMenu lockedMessage;
    public MessageCallback lockedMessageCallBack;
    public UIMenu storeUnlockMenu;

    public StoreMenu storeMenuGenerator;

    private StoreItem storeItem;

    // Standard Unity3D Methods

    private void LaunchLevelByChapter(int chapter)
    {
        // Turns a chapter number into a level index by multiplying by chapterLevelCount; with
        // chapterLevelCount 5, chapter 2 gives index 10.
        levelIndex = chapter * levelData.chapterLevelCount;
        LaunchLevel();
    }

    private void LaunchLevel()
    {
        //Set start game mode
        PersistantGameModeManager.currentGameMode = PersistantGameModeManager.menuGameMode;

        //Disable all players and Enable level complete scene, then load the level.
        SwitchScenes switchScenes = GetComponent<SwitchScenes>();

        // Indices at or beyond the end of the last chapter go to the LevelComplete scene instead
        // of loading a level. With sceneIndexStart 2, chapterCount 4 and chapterLevelCount 5 the
        // bound is 22, so index 22 shows LevelComplete and index 21 loads its level.
        if (levelIndex >= (levelData.sceneIndexStart + levelData.chapterCount * levelData.chapterLevelCount))
        {
            switchScenes.SwitchContinuousScene(Scenes.LevelComplete);
        }
        else
        {
            switchScenes.SwitchContinuousScene(false);
            switchScenes.LoadLevel(levelIndex);
        }
    }

    void Awake()
    {
        GameObject levelDataObject = GameObject.FindGameObjectWithTag("PersistantLevelDataManager");
        if (levelDataObject != null)
        {
            levelData = levelDataObject.GetComponent<PersistantLevelDataManager>();
        }

        // Marked dirty so the lock state is computed on the first frame in which the button and
        // its lock overlay are both visible.
        lockedStateDirty = true;
    }

    private void Update()
    {
        // Runs only while the state is dirty, updates are allowed, the index lies before the end
        // bound and both UI elements are visible. InitialiseLocked clears the dirty flag, so it
        // runs once per change rather than every frame.
        if (lockedStateDirty == true && updateLockedState &&
            (levelData.sceneIndexStart + levelData.chapterCount * levelData.chapterLevelCount) > levelIndex &&
            uiElement.isVisible == true && lockedUIElement.isVisible == true)
        {
            InitialiseLocked();
        }
    }

    void OnEnable()
    {
        // Unity runs Awake before OnEnable on the same object, so levelData has already been
        // looked up here. Setting both flags forces a fresh lock check each time the button is
        // enabled.
        updateLockedState = true;

        // Update immediately on awake.
        lockedStateDirty = true;

        if (lockedStateDirty == true && updateLockedState &&
            (levelData.sceneIndexStart + (levelData.chapterCount * levelData.chapterLevelCount)) > levelIndex &&
            uiElement.isVisible == true && lockedUIElement.isVisible == true)
        {
            InitialiseLocked();
        }
    }

    /// <summary>
    /// Public path for other code to force the same immediate re-check that OnEnable performs.
    /// </summary>
    public void UpdateLockedState()
    {
        updateLockedState = true;

        // Update immediately on awake.
        lockedStateDirty = true;

        if (lockedStateDirty == true && updateLockedState &&
            (levelData.sceneIndexStart + (levelData.chapterCount * levelData.chapterLevelCount)) > levelIndex &&
            uiElement.isVisible == true && lockedUIElement.isVisible == true)
        {
            InitialiseLocked();
        }
    }

    // Public Methods
	
	private void InitialiseLocked()
    {
        Debug.Log("Start Locked");

        lockedStateDirty = false;

        // If were locked, turn the chapter index (1 based) into a content index (0 based).
        if (levelIndex < levelData.sceneIndexStart + (levelData.chapterCount * levelData.chapterLevelCount))
        {
            if (levelData.IsLevelUnlocked(levelIndex) == false)
            {
                // Turn off levels.
                int chapterIndex = (levelIndex - levelData.sceneIndexStart) / levelData.chapterLevelCount;
                // Worked through for sceneIndexStart 2, chapterLevelCount 5 and levelIndex 13:
                // chapterIndex is (13 - 2) / 5, which is 2 in integer division, so the store item
                // named by entry 2 of chapterUnlockStoreItemIDs is fetched.
                storeItem = storeMenuGenerator.GetStoreItem(levelData.chapterUnlockStoreItemIDs[chapterIndex]);

                UIRoundButton buttonComponent = gameObject.GetComponent<UIRoundButton>();
                // The grey disabled look and its sprite are switched off before Disable, so the
                // locked button is not drawn greyed out.
                buttonComponent.showGrayDisabledState = false;
                buttonComponent.disabledSprite.enabled = false;
                buttonComponent.Disable();
                // When the button is active in the hierarchy, the locked message is filled with
                // the chapter's icon, title, coin cost and store menu, then attached to the button
                // as its message callbacks. When the button is inactive, PressedLocked runs at
                // once instead. The button is flagged locked in both cases.
                if (gameObject.activeInHierarchy == true)
                {
                    if (lockedMessageCallBack != null)
                    {
                        lockedMessage.CallBacks = lockedMessageCallBack;
                    }
                    lockedMessage.ClearArguments();
                    lockedMessage.AddArgument("chapterImage", storeItem.iconImage);
                    lockedMessage.AddArgument("chapterTitle", storeItem.title);
                    lockedMessage.AddArgument("targetCost", storeItem.costInCoins);
                    lockedMessage.AddArgument("storeMenu", storeUnlockMenu);
                    buttonComponent.messageCallbacks = lockedMessage;
                }
                else
                {
                    PressedLocked();
                }
                buttonComponent.locked = true;
            }
            else
            {
                // Unlocked levels, and indices past the last chapter in the branch below, both
                // leave the button unlocked.
                UIRoundButton buttonComponent = gameObject.GetComponent<UIRoundButton>();
                buttonComponent.locked = false;
            }
        }
        else
        {
            UIRoundButton buttonComponent = gameObject.GetComponent<UIRoundButton>();
            buttonComponent.locked = false;
        }
    }

    /// <summary>
    /// Returns early whenever uiMenuManager.queueEvents is true. Otherwise it shows the store menu
    /// and queues a PressedLocked event back on this object.
    /// </summary>
    private void PressedLocked()
    {
        //HACK - Prevent double click problem.
        if (uiMenuManager.queueEvents)
        {
            return;
        }

        uiMenuManager.ShowMenu(storeMainMenu);

        uiMenuManager.QueueEvent(this.gameObject, "PressedLocked");
    }

    public void ProceedToStore()
    {
        uiMenuManager.ShowMenu(startScreenBackgroundMenu);
        uiMenuManager.SetRootMenu(storeMainMenu, true);
        // storeItem is set only by InitialiseLocked for a locked level, so this preview expects
        // the lock check to have run first. Disabling the component afterwards stops Update from
        // re-checking the lock state.
        transform.root.GetComponentInChildren<StoreMenu>().PreviewItem(storeItem);
        enabled = false;
    }
}
