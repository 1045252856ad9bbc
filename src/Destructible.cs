/*
 * Each Damage call takes hit points away, and the object is destroyed once they reach zero or
 * below.
 */
using UnityEngine;

public class Destructible : MonoBehaviour
{
	public int hitPoints = 1;
	
	public void Damage(int damage)
	{
		hitPoints -= damage;
		if(hitPoints <= 0)
		{
			Destroy(gameObject);
		}
	}
}
