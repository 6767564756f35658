using UnityEngine.UI;
using UnityEngine;

public class QuitButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        // Requires a Button on the same object.
        this.GetComponent<Button>().onClick.AddListener(onClick);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void onClick() {
        // Does nothing in the editor; it only exits a built player.
        Application.Quit();
    }
}
