using UnityEngine;

/// <summary>
/// Holds references to the red and purple objects.
/// </summary>
public class WaysTarget : MonoBehaviour {

	public GameObject red;
	public GameObject purple;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
