using UnityEngine;

/// <summary>
/// Centres this object horizontally once the boss shop flag is set.
/// </summary>
public class Shop : MonoBehaviour {
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (EnemyGunBoss.shop) {
			// Uses Screen.width/2, a pixel value, as a world x coordinate.
			transform.position= new Vector2(Screen.width/2,transform.position.y);
		}
	




	}
}
