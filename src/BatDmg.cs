using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lives on the beam object; drains player mana and damages each enemy touched at most once per
/// dmgCooldown.
/// </summary>
public class BatDmg : MonoBehaviour {

    public bool isActive=true;

    // Just som cause and effect
    public int damage;
    public GameObject hitEffect;
    public float dmgCooldown;
    private float nexDmgTick;
    
    // Draining your mana
    public int manaDrainEachTick = 1;
    private float nextManaTick;

    // Handles enemies hit and lets them take dmg
    private readonly Dictionary<GameObject, float> DamageTicks = new Dictionary<GameObject, float>();

	// Use this for initialization
	void Start () //This is called directly when beam is created so go there to start things
    {
        GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {

	
	}
    void FixedUpdate ()
    {
        // Draining player mana this place is too sketchy and player dependent, should only run weapon trough players different spell dependencies
        if (this.isActive && Time.time > nextManaTick)
        {
            GameObject.FindWithTag("Player").GetComponent<CharacterStats>().removeMana(this.manaDrainEachTick);
            nextManaTick = Time.time + 0.1f;
        }
	}
    // Separate the collider from the hitbox
    void OnTriggerStay2D(Collider2D collision)
    {
        // only do damage to enemie, main body
        if (collision.gameObject.tag == "Enemy")
        {
            // Timer for damage ticks, each enemy in DamageTicks keeps the time of its next allowed hit
            if (!DamageTicks.ContainsKey(collision.gameObject) || Time.time > DamageTicks[collision.gameObject])
            {
                // every new item is collider adds a x cooldown
                DamageTicks[collision.gameObject] = Time.time + dmgCooldown;
                // calling instance of enemyhealth and damage going trough EnemyHealth script
                collision.gameObject.transform.root.GetComponent<EnemyHealth>().ApplyDamage(damage);
                // for the coolness of it
                Instantiate(hitEffect, collision.gameObject.transform.position, Quaternion.identity);
            }
            
            


        }
    }


}
