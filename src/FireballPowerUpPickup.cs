/*
 * Acts as a pickup that unlocks ShootFireball when the player touches it and shows a message for
 * about five seconds. OnTriggerEnter2D writes the text, unlocks the ability and hides the collider
 * and sprite. Update then counts down, clears the text and destroys the pickup.
 */
using UnityEngine;

public class FireballPowerUpPickup : MonoBehaviour
{
    bool isShowingText;
    float timeToShow;
    // Use this for initialization
    void Start()
    {
        isShowingText = false;
        // Seconds the message stays up; this is only counted down after the pickup.
        timeToShow = 5;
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
        if(collision.tag == "Player")
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");

            player.GetComponent<CharacterStats>().powerUpText.text = "YOU PICKED UP THE FIREBALL \n PRESS 'F' TO SHOOT ";

            isShowingText = true;
            AbilityManager.Manager.unlockAbility("ShootFireball", true);
            // The object stays alive for the countdown, so the collider is disabled to stop repeat
            // pickups.
            GetComponent<BoxCollider2D>().enabled = false;
            gameObject.GetComponentInChildren<SpriteRenderer>(true).enabled = false;
        }
    }
}
