using System;
using UnityEngine.UI;
using System.IO;
using UnityEngine;

public class ResetAbilitiesButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.GetComponent<Button>().onClick.AddListener(onClick);
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void onClick() {
        Debug.Log("RESET");
        // Empties the saved ability list; already enabled spells stay on until the file is read
        // again.
        File.WriteAllText("abilities", String.Empty);
    }
}
