using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scrolls this object vertically by the slider value from its start height.
/// </summary>
public class text : MonoBehaviour {
	public Slider mainSlider;
	float  y;
	// Use this for initialization
	void Start () {
		y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {

		// Slider value 2 with start y 1 places it at y 3.
		transform.position= new Vector2(transform.position.x,y+mainSlider.value);


	}
}
