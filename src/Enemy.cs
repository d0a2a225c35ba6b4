/*
 * Object moved straight down at 10 units per second and destroyed 5 seconds after it starts, so it
 * falls about 50 units in its life.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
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
        // Awake runs before Start, so the speed is set before the first Update.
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
        pos = new Vector2(pos.x, pos.y - speed * Time.deltaTime);
        transform.position = pos;
    }
}
