/*
 * Slowly descending object whose trigger behavior depends on its own name. "SOS" increments
 * Player.sos, saves it and removes itself, and "Stolk" loads the scene named by lavel. Player
 * bullets cost a life; below one life Player.fire is incremented, saved as "Fire" and the object
 * destroyed.
 */
using UnityEngine;

public class EnemyGunVertical : MonoBehaviour
{
    Vector3 sp;
    Vector3 sp2;
    Vector3 sp3;
    public string names;
    public int lives;
    public int speed;
    public int lavel;
    public int lavel2;
    public bool minibos;
    public static int sos;
    public static int fire;
    void Start()
    {
        // z is pinned to 40 here and in every Update target.
        transform.position = new Vector3(transform.position.x, transform.position.y, 40);
        // Here 50 or more lives marks a mini-boss, not exactly 50.
        if (lives >= 50)
        {
            minibos = true;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Bullet(Clone)")
        {
            lives = lives - 1;
        }
        if (this.gameObject.name == "SOS")
        {
            Player.sos++;
            PlayerPrefs.SetInt("SOS", Player.sos);
            Destroy(this.gameObject);
        }
        if (this.gameObject.name == "Stolk")
        {
            Application.LoadLevel(lavel.ToString());
        }
    }
    void Update()
    {
        sp = new Vector3(transform.position.x, transform.position.y - 0.95f, 40);
        // Lerping toward a point 0.95 below gives a drop of 0.95 * deltaTime per frame, about 0.95
        // units a second.
        transform.position = Vector3.Lerp(transform.position, sp, Time.deltaTime);
        if (lives < 1)
        {

            Player.fire++;
            PlayerPrefs.SetInt("Fire", Player.fire);
            Debug.Log(PlayerPrefs.GetInt("Fire"));
            Destroy(this.gameObject);
        }
    }
}
