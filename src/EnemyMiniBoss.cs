/*
 * Enemy that drifts down and fires an aimed Bullet1 toward the ship every 2 seconds. Each player
 * bullet flashes it red and costs a life. At zero lives it adds 10 to Player.score, spawns an
 * explosion and is destroyed. Touching the ship destroys the ship, runs the same death path and
 * loads scene "3".
 */
using UnityEngine;
using System.Collections;

public class EnemyMiniBoss : MonoBehaviour
{
    Vector2 sp;
    Vector2 sp2;
    Vector2 sp3;
    bool left;
    bool right;
    bool top;
    bool down;
    public GameObject EnemyBulletGo;
    public GameObject explosm;
    public GameObject explosm1;
    public string names;
    public int lives;
    public int speed;
    public bool minibos;
    bool dead;
    // Use this for initialization
    void Start()
    {
        // Only a starting value of exactly 50 lives makes this a mini-boss.
        if (lives == 50)
        {
            minibos = true;
        }
    }
    void Awake()
    {
        InvokeRepeating("FireEnemyBullet", 2, 2);
    }
    // Update is called once per frame
    void Update()
    {
        sp = new Vector2(transform.position.x, transform.position.y - 0.5f);
        // Moves 0.5 * deltaTime down each frame, about half a unit per second.
        transform.position = Vector3.Lerp(transform.position, sp, Time.deltaTime);

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        // names keeps the last collider's name, which the death branch reads to tell a shot from a
        // collision with the ship.
        names = col.gameObject.name;
        if (names == ("Bullet(Clone)"))
        {
            StartCoroutine("Red");
            Destroy(col.gameObject);
            lives = lives - 1;
        }
        if (names == ("Ship"))
        {
            Destroy(col.gameObject);
            lives = 0;
            Application.LoadLevel("3");
        }
        if (lives <= 0 && !dead)
        {
            dead = true;
            Player.score = Player.score + 10;
            GameObject ExpToEnemy = Instantiate(explosm) as GameObject;
            ExpToEnemy.transform.position = gameObject.transform.position;
            if (minibos == true && names != "Ship")
            {
                // A mini-boss shot down loads scene 2.
                Application.LoadLevel("2");
            }
            Destroy(gameObject);

        }
    }
    /// <summary>
    /// Coroutine that tints the sprite red for a quarter second, then restores white.
    /// </summary>
    IEnumerator Red()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.red;
        yield return new WaitForSeconds(0.25f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        StopCoroutine("Red");
    }
    void FireEnemyBullet()
    {
        // Fires only below y 11 and only while an object named "Ship" exists.
        if (this.transform.position.y < 11)
        {
            GameObject player = GameObject.Find("Ship");
            if (player != null)
            {
                GameObject bullet = (GameObject)Instantiate(EnemyBulletGo);
                bullet.transform.position = transform.position;
                Vector2 direction = player.transform.position - bullet.transform.position;
                // The EnemyBulletGo prefab needs a Bullet1 component. The vector from bullet to
                // ship is normalized there, so the shot heads for the ship's position at the
                // moment of firing.
                bullet.GetComponent<Bullet1>().SetDirection(direction);

            }
        }
    }
}
