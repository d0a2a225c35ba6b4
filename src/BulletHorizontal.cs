/*
 * Projectile moved left along x at 10 units per second each frame and destroyed 5 seconds after it
 * starts.
 */
using UnityEngine;

public class BulletHorizontal : MonoBehaviour
{

    public Vector2 _direction;
    float speed;
    bool isReady;

    void Start()
    {

        Destroy(gameObject, 5);

    }

    void Awake()
    {
        speed = 10;
        isReady = false;
    }

    public void SetDirection(Vector2 direction)
    {
        _direction = direction.normalized;
    }

    void Update()
    {
        Vector2 pos = transform.position;
        // Scaling by Time.deltaTime keeps the distance per second the same at any frame rate.
        pos = new Vector2(pos.x - speed * Time.deltaTime, pos.y);
        transform.position = pos;
    }
}
