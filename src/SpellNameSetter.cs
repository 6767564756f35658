using UnityEngine;

/// <summary>
/// Has no behaviour yet; empty Start and Update.
/// </summary>
public class SpellNameSetter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
