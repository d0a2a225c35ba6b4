/*
 * Puts the saved "SOS" and "Fire" counts into two text fields at start, showing 0 for keys never
 * set. Quit loads the scene named "1".
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{

    public Text t1;
    public Text t2;
    void Start()
    {
        t2.text = PlayerPrefs.GetInt("SOS").ToString();
        t1.text = PlayerPrefs.GetInt("Fire").ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void Quit()
    {
        Application.LoadLevel("1");
    }
}
