/*
 * Keeps the camera on the player horizontally at a fixed offset while easing it vertically by
 * fixed steps each frame. It stops following once the player is destroyed.
 */
using UnityEngine;

public class cameraScript : MonoBehaviour {
	private Vector3 offset;
	public GameObject Player;
	// Use this for initialization
	void Start () {
		offset = transform.position - Player.transform.position;
	
		offset.y -= 0.2f;
	}
	
	void Awake(){

		transform.position = new Vector2 (Player.transform.position.x, transform.position.y - 0.3f);
	}

	// Update is called once per frame
	void LateUpdate () {
		float deltaY = 0f;
		if (Player) {
			// Steps are per frame, not per second: a camera 0.9 above the player drops by 0.1, one
			// 0.5 above drops by 0.01, and it only rises once the player is more than 1 above it.
			if (transform.position.y - Player.transform.position.y > 0.8f) {
				deltaY = -0.1f;
			} else if (transform.position.y - Player.transform.position.y > 0.01f) {
				deltaY = -0.01f;
			} else if (Player.transform.position.y - transform.position.y > 1f) {
				deltaY = 0.01f;
			} else {
				deltaY = 0f;
			}


			transform.position = new Vector2 (Player.transform.position.x + offset.x, transform.position.y + deltaY);
		}
	}

}
