using UnityEngine;

/// <summary>
/// Holds a level number in lv; no behaviour of its own.
/// </summary>
public class Lavel : MonoBehaviour 
{


	public int lv;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

		
	}
}
