/*
 * Enemy that drifts down and right, then sweeps between the screen sides and fires every 2
 * seconds. Each player bullet costs one life and flashes the sprite red. At zero lives it adds 10
 * to Player.score, spawns an explosion and is destroyed. A mini-boss that is shot down stores the
 * next level number and loads that scene. Touching the ship destroys the ship, runs the same death
 * path and loads scene "3".
 */
using UnityEngine;
using System.Collections;

public class EnemHorizontal : MonoBehaviour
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
    /// <summary>
    /// A starting value of exactly 50 marks this enemy as a mini-boss in Start.
    /// </summary>
    public int lives;
    public int lavel;
    public int speed;
    public bool minibos;
    /// <summary>
    /// Guards the death branch so the score, explosion and level load happen once, even if more
    /// triggers arrive before Destroy takes effect.
    /// </summary>
    bool dead;
    // Use this for initialization
    void Start()
    {
        if (lives == 50)
        {
            minibos = true;
        }
    }
    void Awake()
    {
        // First call after 2 seconds, then every 2 seconds for as long as the object exists.
        InvokeRepeating("FireEnemyBullet", 2, 2);
    }
    // Update is called once per frame
    void Update()
    {
        sp = new Vector2(transform.position.x + 0.5f, transform.position.y - 0.5f);
        // Lerping toward a point half a unit right and down moves 0.5 * deltaTime on each axis,
        // e.g. about 0.0083 units a frame at 60 fps.
        transform.position = Vector3.Lerp(transform.position, sp, Time.deltaTime);
        // Crossing x ±3.2 flips the left/right flags, so after either edge is reached the enemy
        // keeps easing toward x 5 or -5 until the opposite edge turns it back.
        if (transform.position.x <= -3.2f)
        {
            left = true;
            right = false;
        }
        if (left == true)
        {
            sp = new Vector2(5f, transform.position.y);
            transform.position = Vector3.Lerp(transform.position, sp, Time.deltaTime / 4);
        }
        if (transform.position.x >= 3.2f)
        {
            right = true;
            left = false;
        }
        if (right == true)
        {
            sp = new Vector2(-5, transform.position.y);
            transform.position = Vector3.Lerp(transform.position, sp, Time.deltaTime / 4);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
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
            // Setting lives to 0 sends control into the death branch below, where names being
            // "Ship" skips the mini-boss level advance.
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
                // Saves lavel + 1 under "Lavel" and loads the scene with that build index, so the
                // inspector value decides which level follows.
                PlayerPrefs.SetInt("Lavel", lavel + 1);
                Application.LoadLevel(PlayerPrefs.GetInt("Lavel"));
            }
            Destroy(gameObject);

        }
    }

    IEnumerator Red()
    {
        gameObject.GetComponent<SpriteRenderer>().color = Color.red;
        yield return new WaitForSeconds(0.25f);
        gameObject.GetComponent<SpriteRenderer>().color = Color.white;
        StopCoroutine("Red");
    }
    void FireEnemyBullet()
    {
        // Fires only once the enemy is below y 11 and an object named "Ship" exists; the bullet
        // appears 3 units below the enemy.
        if (this.transform.position.y < 11)
        {
            GameObject player = GameObject.Find("Ship");
            if (player != null)
            {
                GameObject bullet = (GameObject)Instantiate(EnemyBulletGo);
                bullet.transform.position = new Vector2(transform.position.x, transform.position.y - 3);
                Vector2 direction = player.transform.position - bullet.transform.position;


            }
        }
    }
}
