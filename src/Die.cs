using UnityEngine;

public class Die : MonoBehaviour
{
    void Start()
    {
        // Removes this object 0.8 seconds after it first becomes active.
        Destroy(gameObject, 0.8f);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
