/*
 * Projectile that moves along a direction set by its spawner at 5 units per second and is
 * destroyed 5 seconds after it starts.
 */
using UnityEngine;

public class Bullet1 : MonoBehaviour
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
        speed = 5;
        isReady = false;
    }

    public void SetDirection(Vector2 direction)
    {
        // Normalizing keeps the speed the same whatever the length of the vector passed in; a zero
        // vector leaves the shot still.
        _direction = direction.normalized;
    }

    void Update()
    {

        Vector2 pos = transform.position;
        pos += _direction * speed * Time.deltaTime;
        transform.position = pos;
    }
}
