/*
 * Holds the player's health and mana and clamps each to its maximum on gain. Enemies call
 * applyDamage and weapon hits call addMana. Once health reaches zero or below, Update shows the
 * SplashScreen canvas and destroys the player.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterStats : MonoBehaviour
{
    public int mana;
    public int maxMana;

    public int health;
    public int maxHealth;

    public bool isInvunrable;
    public Text powerUpText;
    public AudioClip dmgTaken;

    // Use this for initialization
    void Start()
    {
        health = maxHealth;
        mana = maxMana;
        powerUpText.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        if (health <= 0)
        {
            GameObject.FindWithTag("SplashScreen").GetComponent<Canvas>().enabled = true;
            Destroy(gameObject);
        }
    }
    #region GameAttributes

    /// <summary>
    /// Returns whether damage landed, and callers skip impact effects on false. Health is not
    /// clamped here, so it can go below zero.
    /// </summary>
    public bool applyDamage(int dmg)
    {
        if (!isInvunrable)
        {
            GetComponent<AudioSource>().clip = dmgTaken;
            GetComponent<AudioSource>().Play();
            health -= dmg;
            return true;
        }
        return false;
    }

    public void healPlayer(int healthToAdd)
    {
        if (health < maxHealth)
        {
            // Caps the heal at the missing amount: health 8 of 10 healed by 5 adds 2.
            if (maxHealth - health < healthToAdd)
            {
                healthToAdd = maxHealth - health;
            }
            health += healthToAdd;
        }
    }

    public void addMana(int manaToAdd)
    {
        if (mana < maxMana)
        {
            if (mana + manaToAdd > maxMana)
            {
                mana = maxMana;
            }
            else
            {
                mana += manaToAdd;
            }
        }
    }

    public void removeMana(int manaToRemove)
    {
        // Only checks that mana is positive, so 3 minus 5 leaves -2.
        if (mana > 0)
        {
            mana -= manaToRemove;
        }
    }

    public void setIsInvunrable(bool should) {
        isInvunrable = should;
    }
    #endregion
}
