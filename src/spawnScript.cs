/*
 * Spawns an enemy every two seconds, after a two-second delay, at a random x across this object's
 * renderer width, parented to this spawner. While score is below 1000 regular enemies spawn; from
 * 1000 on a single boss is queued two seconds later instead.
 */
using UnityEngine;

public class spawnScript : MonoBehaviour {

	public GameObject e;
	public GameObject e2;
	public GameObject e3;
	public GameObject e4;
	bool boss;
	// Use this for initialization
	void Start () {
		InvokeRepeating("Add",2,2);
	
	
	}
	void Add(){
		
		// The range spans the renderer bounds centred on this x, e.g. x 0 and width 6 gives -3 to
		// 3.
		float min=transform.position.x-GetComponent<Renderer>().bounds.size.x/2;
		float max=transform.position.x+GetComponent<Renderer>().bounds.size.x/2;
		Vector2 position=new Vector2(Random.Range(min,max),transform.position.y);
		if (Player.score<1000) {
			e2 = Instantiate (e,position,Quaternion.identity) as GameObject;
			e2.transform.parent=transform;
		}
		// boss is set as AddBoss is queued, so only one is ever queued.
		if (Player.score>=1000 && !boss) {
			boss=true;
			Invoke("AddBoss",2);
			
		}
	}
	void AddBoss(){
		Debug.Log("+");
			float min=transform.position.x-GetComponent<Renderer>().bounds.size.x/2;
			float max=transform.position.x+GetComponent<Renderer>().bounds.size.x/2;
			Vector2 position=new Vector2(Random.Range(min,max),transform.position.y);
			
			e3 = Instantiate (e4,position,Quaternion.identity) as GameObject;
			e3.transform.parent=transform;

	
	}
	void Update () {
	
	}
}
