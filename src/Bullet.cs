/*
 * Player shot that rises at 8 units per second. It destroys itself after 4 seconds, above y 20, or
 * while it overlaps an object named "Enemy".
 */
using UnityEngine;

public class Bullet : MonoBehaviour {

    float speed;

    void Start () {
        speed = 8;
        Destroy(this.gameObject, 4); 
    }
	
	// Update is called once per frame
	void Update () {

        Vector3 pos = this.transform.position;
        pos.y += speed * Time.deltaTime;
        this.transform.position = pos;


        // Only y is compared, so a shot fired from y 0 passes 20 after 2.5 seconds, before the
        // 4-second timer.
        Vector2 topScreenMostPosition = new Vector3(1.0f, 20.0f);

        if (this.transform.position.y > topScreenMostPosition.y)
        {
            Destroy(this.gameObject);
        }
    }
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.name == "Enemy")
        {
            Destroy(this.gameObject);
        }
    }
}
