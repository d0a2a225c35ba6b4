/*
 * Rotating enemy that sweeps between the screen sides once it has crossed x ±3.2. It drops a
 * bullet at its own position every 10 seconds, starting after 30 seconds. Each player bullet
 * flashes it red, costs one life and adds 10 to Player.score. At zero lives it spawns an explosion
 * and is destroyed, and it loads scene "3" if flagged as a mini-boss. Touching the ship destroys
 * the ship and loads scene "3".
 */
using UnityEngine;
using System.Collections;

public class EnemyGun : MonoBehaviour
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
    public int rotation;
    public bool minibos;
    bool dead;
    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        // First shot after 30 seconds, then one every 10 seconds.
        InvokeRepeating("FireEnemyBullet", 30, 10);
    }

    // Update is called once per frame
    void Update()
    {
        // Adds one degree per frame, so the spin speed depends on frame rate, e.g. 60 degrees a
        // second at 60 fps.
        rotation = rotation + 1;
        transform.eulerAngles = new Vector3(0.0f, 0.0f, rotation);

        // Until the enemy first reaches ±3.2 neither flag is set, so it only spins in place.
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
            // Score is awarded for every hit here, not once on death.
            Player.score = Player.score + 10;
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
            GameObject ExpToEnemy = Instantiate(explosm) as GameObject;
            ExpToEnemy.transform.position = gameObject.transform.position;
            // minibos comes only from the inspector in this class; Start does not derive it from
            // lives.
            if (minibos == true)
            {
                Application.LoadLevel("3");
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

        GameObject player = GameObject.Find("Ship");
        if (player != null)
        {
            GameObject bullet = (GameObject)Instantiate(EnemyBulletGo);
            bullet.transform.position = transform.position;
        }
    }
}
