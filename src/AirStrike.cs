using UnityEngine;
using System.Collections.Generic;

public class AirStrike : MonoBehaviour, UISpawner.PostLoadMessage
{
    public int bombCount = 3;
    public float initialDropDelay = 0.3f;
    public float bombInterval = 0.25f;
    public float intervalVariation = 0.05f;
    public GameObject bombPrefab;
    public float dropHeight = 55f;
    List<GameObject> activeCharlies = new List<GameObject>();
	float dropPositionXOffset;
	float dropPositionX;
	float dropStepX;
    int droppedCount = 0;
    Transform playerPosition;
    public ConsumableItemHUDButton hudButton;

	float dropTimer = 0.0f;
	float timer = 0.0f;
	float airStrikeDuration;
	bool airStrikeActive = false;
	
	void Awake () {
        UISpawner.RegisterPostLoadMessageObject(this);
		hudButton.Activate(GameSettings.airStrikes > 0);

		if(GameSettings.airStrikes > 0){
			hudButton.SetAsQuantityModifier(true);
			hudButton.SelectItem();
			hudButton.SetItemSelected(true);
			hudButton.EquipItem();
		}
	}

	void OnDestroy() {
		UISpawner.UnregisterPostLoadMessageObject(this);
	}

    public void OnPostLoad() {
        playerPosition = WeaponController.GetCurrentPlayerPositionObject().transform;
        hudButton.OnConsumableItemActioned += OnUseItem;
        airStrikeDuration = dropHeight / AnimatingObject.testVelocity;
    }

	public void ResetPowerUp() {
		hudButton.DeSelectItem();
		hudButton.SetItemSelected(false);
		hudButton.ResetItem();

        activeCharlies.Clear();
	}

	void Update () {
		if(airStrikeActive){
			timer+=Time.deltaTime;
			dropTimer+=Time.deltaTime;		
			
			if(droppedCount < bombCount && dropTimer >= bombInterval){
				//Increment spawned icon counter.
				dropTimer = 0.0f;
				DropBomb();
			}
			else if(droppedCount >= bombCount){
				airStrikeActive = false;
			}
		}
	}

	void OnUseItem() {
		if(bombPrefab != null){
            droppedCount = 0;

            float spawnXPosition = playerPosition.position.x;

            for (int i = 1; i <= bombCount; i++)
			{
				GameObject charlie = InstanceCache.GetCharlie(bombPrefab);
#if UNITY_FLASH
				charlie.renderer.enabled = false;
#else
                charlie.GetComponent<MeshFilter>().mesh = null;
#endif
                CharlieController charlieController = charlie.GetComponent<CharlieController>();

                activeCharlies.Add(charlie);
                charlieController.animatingObject.OnStopPlaying += OnBornCompleted;

				charlie.transform.position = new Vector3(spawnXPosition, dropHeight, 0);							   			
				charlie.SetActive(true);
			}
			
			//Make sure powerup canvas is active without charlies being active.	
			if(!gameObject.active)
            	gameObject.SetActive(true);
			
			timer = 0.0f;
			dropTimer = -initialDropDelay;
			airStrikeActive = true;
		}
	}	

    void OnBornCompleted() {
        GameStatsManager.AddChallengeValue(ChallengeType.AirStrike, 1);
    }

	void DropBomb(){
        droppedCount += 1;
    }
}
