using UnityEngine;

/// <summary>
/// Heal plays an animation, and heal() runs the healing effect from the heal animation's event.
/// </summary>
public class Heal : BaseSpell
{

    public GameObject healParticle;
    public CharacterStats statScript;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("Heal") == 1 && statScript.mana >= manaCost && CooledDown())
        {
            anim.SetTrigger("healTrigger");
            statScript.removeMana(manaCost);
        }

    }

    public void heal()
    {
        // The particle spawns 0.2 units below the player's position.
        Vector3 healPlace = new Vector3(transform.position.x, (transform.position.y - 0.2f), transform.position.z);

        if (healParticle != null)
        {
            GameObject heal = Instantiate(healParticle, healPlace, transform.rotation);
            ParticleSystem healP = heal.GetComponent<ParticleSystem>();
            // Kept one second past the particle duration so the emission can finish.
            Destroy(heal, healP.main.duration + 1.0f);
        }


        statScript.healPlayer(10);
    }
}
