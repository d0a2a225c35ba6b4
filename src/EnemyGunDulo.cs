/*
 * Turret that spawns its Bullet prefab at its own position every second, after a one-second delay.
 * It fires only while below y 11 and while an object named "Ship" exists.
 */
using UnityEngine;

public class EnemyGunDulo : MonoBehaviour
{
    Vector2 sp;
    Vector2 sp2;
    Vector2 sp3;
    bool left;
    bool right;
    bool top;
    bool down;
    public string names;
    public int lives;

    public GameObject Bullet;
    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        // InvokeRepeating looks the method up by name, so the string must match FireEnemyBullet
        // exactly.
        InvokeRepeating("FireEnemyBullet", 1, 1);
    }

    void FireEnemyBullet()
    {
        if (this.transform.position.y < 11)
        {
            GameObject player = GameObject.Find("Ship");
            if (player != null)
            {
                GameObject bullet = (GameObject)Instantiate(Bullet);
                bullet.transform.position = transform.position;
            }
        }
    }
}
