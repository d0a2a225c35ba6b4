using UnityEngine;
public enum GoogleMapColor	{
	black, // 0
	brown, // 1
	green, // 2
	purple, // 3
	yellow, // 4
	blue, // 5
	gray, // 6
	orange, // 7
	red, // 8
	white, // 9
}
/// <summary>
/// Menu button handlers that load scenes by name or quit.
/// </summary>
public class StartScene : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void StartSc(){
		
		Application.LoadLevel("1");
	}
	public void Quit(){
		// Application.Quit has no effect in the editor.
		Application.Quit();
	}
	public void Opisanie(){
		Application.LoadLevel("12");
	}
}
