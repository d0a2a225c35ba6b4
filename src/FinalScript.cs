/*
 * Runs a larger enemy that sinks slowly, sweeps between x of -3.2 and 3.2, and spawns an enemy
 * bullet each second while an object named Ship exists. Bullet hits lower its lives and flash it
 * red, and touching the ship loads scene "3". At zero lives it adds score and explodes, and a
 * mini-boss killed by bullets stores the next level number in PlayerPrefs and loads that scene.
 */
using UnityEngine;
using System.Collections;

public class FinalScript : MonoBehaviour {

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
	public int lavel;
	public int speed;
	public bool minibos;
	bool dead;
	// Use this for initialization
	void Start () {
		// Exactly 1000 lives marks this enemy as the mini-boss.
		if (lives ==1000) {
			minibos=true;
		}
	}
	void Awake(){
		// Firing starts one second after creation and repeats every second for the life of the
		// object.
		InvokeRepeating("FireEnemyBullet",1,1);

	}
	// Update is called once per frame
	void Update () {
		sp=new Vector2(transform.position.x,transform.position.y-0.05f);
		transform.position=Vector3.Lerp(transform.position,sp,Time.deltaTime);

		// Past an edge, a flag pulls it toward x of 5 or -5, beyond the far edge, so it keeps
		// moving until it crosses 3.2 or -3.2 and the flags swap; before it first reaches an edge
		// it only sinks.
		if (transform.position.x <=-3.2f) {
			left=true;
			right=false;

		}
		if (left) {
			sp=new Vector2(5f,transform.position.y);
			transform.position=Vector3.Lerp(transform.position,sp,Time.deltaTime/4);
		}
		if (transform.position.x >=3.2f) {
			right=true;
			left=false;
		}
		if (right) {
			sp=new Vector2(-5f,transform.position.y);
			transform.position=Vector3.Lerp(transform.position,sp,Time.deltaTime/4);
		}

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
			Application.LoadLevel("3");

		}
		if (lives <=0 && !dead) {
			dead=true;
			
			Player.score+=10;
			GameObject e=Instantiate(explosm) as GameObject;
			e.transform.position=gameObject.transform.position;

			if(minibos && names!="Ship"){
				// LoadLevel with an int uses the build index, e.g. lavel 2 saves 3 and loads scene
				// index 3.
				PlayerPrefs.SetInt("Lavel",lavel+1);
				Application.LoadLevel(PlayerPrefs.GetInt("Lavel"));

			}

			Destroy(gameObject);
		}
		
	}
	void FireEnemyBullet(){
		// Bullets spawn only while y is below 11, three units beneath this enemy.
		if (transform.position.y<11) {
			
			GameObject player=GameObject.Find("Ship");
			if(player != null){
				GameObject bullet = (GameObject) Instantiate(EnemyBulletGo);
				bullet.transform.position=new Vector2(transform.position.x,transform.position.y-3);
				Vector2 direction = player.transform.position - bullet.transform.position;
			}
			
		}
		
	}
	IEnumerator Red(){

		GetComponent<SpriteRenderer>().color=Color.red;

		yield return new WaitForSeconds(0.25f);
		GetComponent<SpriteRenderer>().color=Color.white;
		StopCoroutine("Red");

	}
}
