using UnityEngine;

public class FireScript : MonoBehaviour
{
    private float fire;
    private float point;
    // Start is called before the first frame update
    void Start()
    {
        point = 0.01f;
    }

    // Update is called once per frame
    void Update()
    {
        // Grows by point each frame, so the rate follows frame rate.
        fire = fire + point;
        transform.localScale = new Vector3(fire, fire, 1);
    }
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Error");
        // After any trigger contact the object shrinks by 0.01 per frame.
        point = -0.01f;
    }
}
