using UnityEngine;

/// <summary>
/// Pickup that unlocks an ability on first player contact, shows its text for five seconds, then
/// destroys itself.
/// </summary>
public class BasePowerUp : MonoBehaviour {

    public string AbilityToUnlock;

    private bool isShowingText;

    public string TextToShow;

    private float timeToShow;

	void Start ()
    {
        isShowingText = false;

        timeToShow = 5.0f;

        // because i couldn't figure out how to add \n i needed something in prefab to add
        // replace NEWLINE; so here it adds a windows compatible \n
        TextToShow = TextToShow.Replace("NEWLINE", "\n");
	}
	
	void Update ()
    {
	    if(isShowingText)
        {
            // Countdown only runs after pickup, so the text stays for roughly five seconds of game
            // time.
            timeToShow = timeToShow - Time.deltaTime;

            if(timeToShow < 0)
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");

                // Clears the shared message before destroying, otherwise the text would stay on
                // screen.
                if (player != null)
                    player.GetComponent<CharacterStats>().powerUpText.text = string.Empty;

                Destroy(this.gameObject);
            }

        }
	}

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");

            player.GetComponent<CharacterStats>().powerUpText.text = TextToShow;

            isShowingText = true;

            AbilityManager.Manager.unlockAbility(AbilityToUnlock, true);

            // Disable collider 2d so it can't be triggered again
            this.GetComponent<BoxCollider2D>().enabled = false;

            // Disables sprite renderer since no longer needed
            gameObject.GetComponentInChildren<SpriteRenderer>(true).enabled = false;
        }
    }
}
