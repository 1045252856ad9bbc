/*
 * Registers its GameObject in the level data manager's levelDataLoadedListeners array on Awake. If
 * no object carries the PersistantLevelDataManager tag, or that object lacks the component,
 * nothing is registered.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LevelDataLoadedListener : MonoBehaviour
{
    // Standard Unity3D Methods
    void Awake()
    {
        // Get the persistant level data manager game object, with it's tag, then add to the level data loaded listner list.
        GameObject dataManagerGameObject = GameObject.FindGameObjectWithTag("PersistantLevelDataManager");
        if (dataManagerGameObject != null)
        {
            PersistantLevelDataManager dataManager = dataManagerGameObject.GetComponent<PersistantLevelDataManager>();
            if (dataManager != null)
            {
                // Arrays have a fixed size, so the current entries are copied into a list, this
                // object is appended, and a new array replaces the old one.
                List<GameObject> newLevelDataLoadedListeners = new List<GameObject>();

                if (dataManager.levelDataLoadedListeners.Length > 0)
                {
                    newLevelDataLoadedListeners.AddRange(dataManager.levelDataLoadedListeners);
                }
                newLevelDataLoadedListeners.Add(gameObject);

                dataManager.levelDataLoadedListeners = newLevelDataLoadedListeners.ToArray();
            }
        }
    }
}
