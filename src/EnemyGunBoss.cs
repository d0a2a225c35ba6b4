/*
 * Stationary boss that fires one bullet a second after it wakes. Each player bullet flashes it
 * red, costs a life and adds 10 to Player.score. At zero lives it sets the static shop flag, saves
 * lavel + 1 as "Lavel", loads that scene, spawns an explosion and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class EnemyGunBoss : MonoBehaviour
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

    public int lavel;
    /// <summary>
    /// Static, so the value is shared by all instances and stays set after this object is
    /// destroyed.
    /// </summary>
    public static bool shop;
    bool dead;
    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        // Invoke calls FireEnemyBullet once, not repeatedly.
        Invoke("FireEnemyBullet", 1);
    }

    // Update is called once per frame
    void Update()
    {
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        names = col.gameObject.name;
        if (names == ("Bullet(Clone)"))
        {
            StartCoroutine("Red");
            Destroy(col.gameObject);
            lives = lives - 1;
            Player.score = Player.score + 10;
        }
        if (lives <= 0 && !dead)
        {
            dead = true;
            shop = true;
            PlayerPrefs.SetInt("Lavel", lavel + 1);
            // LoadLevel does not end this method, so the explosion and Destroy below still run in
            // the current frame.
            Application.LoadLevel(PlayerPrefs.GetInt("Lavel"));
            GameObject ExpToEnemy = Instantiate(explosm) as GameObject;
            ExpToEnemy.transform.position = gameObject.transform.position;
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
