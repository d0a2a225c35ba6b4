/*
 * Shows the saved "Score" preference when the scene starts, 0 if none is stored, and Reload loads
 * the scene named "0".
 */
using UnityEngine;
using UnityEngine.UI;
public class ManageBase : MonoBehaviour
{

    public Text text;

    void Start()
    {
        text.text = PlayerPrefs.GetInt("Score").ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Reload()
    {
        Application.LoadLevel("0");
    }
}
