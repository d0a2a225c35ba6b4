/*
 * Moves the player ship by device tilt within bounds taken from the camera, and fires spreads of
 * three bullets from a limited water supply. Score and lives are static so enemies can change
 * them; score is read from PlayerPrefs at start and written back every frame. Touching water
 * refills the supply, and touching an object named Enemy destroys the ship and loads scene "44".
 */
using UnityEngine;

public class Player : MonoBehaviour {

	public  float speed = 6f;
	public string names;
	public GameObject dulo1;
	public GameObject dulo2;
	public GameObject dulo3;
	public GameObject dulo4;
	public GameObject dulo5;
	public GameObject dulo6;
	public GameObject bull;
	public GameObject des;
	public int bullet;
	public int wt;
	float startY;
	public static int lives;
	public static int score;
	public Vector3 pos;
	public Vector3 pos2;
	public Vector3 pos3;

	public static int sos;
	public static int fire;
	// Use this for initialization
	void Start () 
	{
		startY = transform.position.y;
		wt = 10;
		lives = 10;
		score=PlayerPrefs.GetInt("Score");
	}

	// Update is called once per frame
	void Update ()
	{
		float x = Input.acceleration.x;
		float y = Input.acceleration.y;
		float z = transform.position.z;
		Vector3 direction = new Vector3 (x, y, z);
		Move (direction);
		PlayerPrefs.SetInt("Score", score);

		// Fire positions are refreshed each frame: the ship's x and x plus or minus 4, at z 10.
		pos= new Vector3(transform.position.x,transform.position.y,10);
		pos2= new Vector3(transform.position.x-4,transform.position.y,10);
		pos3= new Vector3(transform.position.x+4,transform.position.y,10);

	}
	/// <summary>
	/// Each call with water left spends one unit for three bullets, e.g. the starting 10 allows
	/// thirty bullets.
	/// </summary>
	public void water(){
		if (wt > 0) {
			wt--;
			Instantiate (bull,pos,Quaternion.identity);
			Instantiate (bull,pos3,Quaternion.identity);
			Instantiate (bull,pos2,Quaternion.identity);
		} 
	}
	void Move (Vector3 direction)
	{
		Vector3 min = Camera.main.ViewportToWorldPoint (new Vector3 (0,0, 0));
		Vector3 max = Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 0));
		// Sides reach 19.225 past the view and the top 20.225 above it, while the bottom is the
		// starting y, so the ship never goes below where it began.
		max.x = max.x + 19.225f;
		min.x = min.x - 19.225f;
		max.y = max.y + 20.225f;
		min.y = startY;
		Vector3 pos = transform.position;
		pos += direction * speed * Time.deltaTime;
		pos.x = Mathf.Clamp (pos.x, min.x, max.x);
		pos.y = Mathf.Clamp (pos.y, min.y, max.y);
		pos.z = 3;
		transform.position = pos;
	}

	void OnGUI()
	{
		GUI.Label(new Rect(0,0, 100, 20), "Water " + wt.ToString());

		GUI.Label(new Rect(Screen.width-100, 0, 100, 20), "lifes point" + lives.ToString());
		
	}
	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.name == "water") {
			wt=1000;
		
		}
		if (other.gameObject.name == "Enemy") {
			Destroy(gameObject);
			Instantiate (des,pos,Quaternion.identity);
			Application.LoadLevel("44");

		}



	}
}
