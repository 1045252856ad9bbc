using UnityEngine;

public class Skinning : MonoBehaviour
{
	/**The current skin's prefabs, by TKAssetManager index*/
	public GameObject[] prefabs;
	
	static Skinning instance;
	
	void Awake()
	{
		instance = this;
	}
	
	public static GameObject GetPrefab(TKAssetManager asset)
	{
		return instance.prefabs[(int)asset];
	}
}
