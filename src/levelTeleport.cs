using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the LevelToLoad scene when the player touches it; DragonAI sets it when spawning one.
/// </summary>
public class levelTeleport : MonoBehaviour
{
    public string LevelToLoad;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            SceneManager.LoadScene(LevelToLoad);
        }
    }
}
