/*
 * Emitter that spawns EnemyBulletGo at its own position one second after it wakes and every second
 * after that. It fires only while below y 11 and while an object named "Ship" is in the scene.
 */
using UnityEngine;

public class LaserDulo : MonoBehaviour
{
    public GameObject EnemyBulletGo;
    void Awake()
    {
        InvokeRepeating("FireEnemyBullet", 1, 1);
    }
    // Use this for initialization
    void Start()
    {

    }


    // Update is called once per frame
    void Update()
    {

    }

    void FireEnemyBullet()
    {
        if (this.transform.position.y < 11)
        {
            GameObject player = GameObject.Find("Ship");
            if (player != null)
            {
                GameObject bullet = (GameObject)Instantiate(EnemyBulletGo);
                bullet.transform.position = transform.position;
            }
        }
    }
}
