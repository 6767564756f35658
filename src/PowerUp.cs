/*
 * Acts as a pickup that unlocks the ability named in AbilityToUnlock when the player touches it
 * and shows TextToShow for about five seconds. The trigger handler writes the text, unlocks the
 * ability and hides the pickup. Update then counts down, clears the text and destroys the object.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
    public string AbilityToUnlock;
    bool isShowingText;

    public string TextToShow;
    float timeToShow;
    // Use this for initialization
    void Start()
    {
        isShowingText = false;
        timeToShow = 5;

        // Lets a single-line value carry line breaks: each occurrence of the word NEWLINE becomes
        // \n, so "A NEWLINE B" shows on two lines.
        TextToShow = TextToShow.Replace("NEWLINE", "\n");
    }

    // Update is called once per frame
    void Update()
    {
        if (isShowingText)
        {
            timeToShow -= Time.deltaTime;
            if (timeToShow < 0)
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");

                if (player != null)
                    player.GetComponent<CharacterStats>().powerUpText.text = string.Empty;

                Destroy(gameObject);
            }

        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");

            player.GetComponent<CharacterStats>().powerUpText.text = TextToShow;

            isShowingText = true;
            AbilityManager.Manager.unlockAbility(AbilityToUnlock, true);
            // The object stays alive during the countdown, so the collider is turned off to keep
            // it from firing again.
            GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponentInChildren<SpriteRenderer>(true).enabled = false;
        }
    }
}
