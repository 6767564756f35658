/*
 * Builds a menu of level buttons under this object on demand and tears it down again. Each button
 * loads the scene named on its label, and PlayGame toggles between showLevels and hideLevels.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


public class LevelScript : MonoBehaviour {
    public Button levelButton;

    private List<Button> buttons;

    public List<string> levels;
    void Start() {
        // Replaces any list set in the Inspector with these two scene names.
        this.levels = new List<string>() { "Level 1", "Level 2" };
        this.buttons = new List<Button>();
    }

    // Update is called once per frame
    void Update() {

    }


    void Load(string level) {

        SceneManager.LoadScene(level);
    }
    public void showLevels() {
        foreach(string level in this.levels) {
            // Each call adds new buttons, and the list lets hideLevels destroy every one of them.
            Button button = Instantiate(levelButton, this.transform);
            buttons.Add(button);
            // The foreach variable is captured per iteration, so each button loads its own level.
            button.onClick.AddListener(() => {
                Load(level);
                });
            button.GetComponentInChildren<Text>().text = level;
        }
    }

    public void hideLevels() {
        foreach(Button button in this.buttons) {
            Destroy(button.gameObject);
        }
        this.buttons.Clear();
    }


}
