/*
 * Runs a death screen whose Canvas starts disabled. The Respawn-tagged button reloads the active
 * scene by name, and the Menu-tagged button loads Main Menu.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Respawn : MonoBehaviour {
	
	void Start () {
		GetComponent<Canvas> ().enabled = false;
		Button respawnButton = GameObject.FindWithTag ("Respawn").GetComponent<Button> ();
		respawnButton.onClick.AddListener (TaskOnRespawnClick);

		Button menuButton = GameObject.FindWithTag ("Menu").GetComponent<Button> ();
		menuButton.onClick.AddListener (TaskOnExitClick);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void TaskOnRespawnClick() {
		// Reloading by name restarts the level from its saved scene state.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	void TaskOnExitClick() {
		SceneManager.LoadScene ("Main Menu");
	}
}
