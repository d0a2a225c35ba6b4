/*
 * Drifts an enemy downward and reacts to triggers by the other object's name. Each bullet costs
 * one life and flashes the sprite red, while touching the ship destroys it and loads scene "44".
 * At zero lives it adds ten to the shared score, spawns an explosion and removes itself.
 */
using UnityEngine;
using System.Collections;

public class EnemyZero : MonoBehaviour {

	public GameObject EnemyBulletGo;
	public GameObject explosm;
	public GameObject explosm1;
	public string names;
	Vector2 sp;
	Vector2 sp2;
	Vector2 sp3;
	bool left;
	bool right;
	bool top;
	bool down;
	public int lives;
	public int speed;
	public bool minibos;
	bool dead;
	// Use this for initialization
	void Start () {
		// An enemy set up with exactly 50 lives is flagged as a mini-boss, which changes what its
		// death does.
		if (lives == 50) {
			minibos=true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		sp=new Vector2(transform.position.x,transform.position.y-0.5f);
		// Lerp toward a point 0.5 lower with t of deltaTime moves 0.5 times deltaTime per frame,
		// e.g. about 0.0083 units at 60 fps.
		transform.position=Vector3.Lerp(transform.position,sp,Time.deltaTime);


	}
	void OnTriggerEnter2D(Collider2D col){
		names=col.gameObject.name;
		if (names=="Bullet(Clone)") {
			StartCoroutine("Red");
			Destroy(col.gameObject);
			lives--;

		}
		if (names=="Ship") {
			
			Destroy (col.gameObject);
			lives=0;
			Application.LoadLevel("44");
		}
		// The dead flag keeps a later trigger from scoring or exploding again before Destroy takes
		// effect.
		if (lives <=0 && !dead) {
			dead=true;
			
			Player.score+=10;
			GameObject e=Instantiate(explosm) as GameObject;
			e.transform.position=gameObject.transform.position;
			
			
			if(minibos && names!="Ship"){
				Application.LoadLevel("2");
			}
			Destroy(gameObject);
		}
		
	}
	IEnumerator Red(){
		
		GetComponent<SpriteRenderer>().color=Color.red;
		
		yield return new WaitForSeconds(0.25f);
		GetComponent<SpriteRenderer>().color=Color.white;
		StopCoroutine("Red");
		
	}
}
