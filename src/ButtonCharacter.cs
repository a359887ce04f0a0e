using UnityEngine;

/// <summary>
/// Start and Update have empty bodies, so this adds no behaviour.
/// </summary>
public class ButtonCharacter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
