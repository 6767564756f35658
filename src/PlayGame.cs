/*
 * Toggles the main menu between its buttons and the level list when this button is clicked, and
 * relabels the button between startWord and backWord.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PlayGame : MonoBehaviour {

    public Button playgame;

    public List<Button> mainMenuButtons;
    public string backWord = "Back";
    public string startWord = "Play";

    /// <summary>
    /// True while the main menu buttons are shown; flipped after every click.
    /// </summary>
    bool state = true;
    // Use this for initialization
    void Start () {
        playgame = GetComponent<Button>();
        playgame.onClick.AddListener(TaskOnClick);

    }

    // Update is called once per frame
    void Update () {
		
	}

    void TaskOnClick() {
        if (state) {
            foreach(Button item in mainMenuButtons) {
                item.gameObject.SetActive(false);
            }
            // The LevelScript is looked up on this object or its parents.
            GetComponentInParent<LevelScript>().showLevels();
            GetComponentInChildren<Text>().text = backWord;
        }
        else {
            foreach (Button item in mainMenuButtons) {
                item.gameObject.SetActive(true);
            }
            GetComponentInParent<LevelScript>().hideLevels();
            GetComponentInChildren<Text>().text = startWord;
        }
        state = !state;
    }
}
