using UnityEngine;
using UnityEngine.SceneManagement;

public class MainController : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
        // Loads the menu on every frame the axis reads exactly 1.
        if (Input.GetAxis("Exit") == 1) {
            SceneManager.LoadScene("Main Menu");
        }
	}
}
