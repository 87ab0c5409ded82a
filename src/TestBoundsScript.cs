using UnityEngine;

/// <summary>
/// Only holds a Bounds for the Inspector; no logic runs.
/// </summary>
public class TestBoundsScript : MonoBehaviour {

	public Bounds boundsObj;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
