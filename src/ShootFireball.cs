/*
 * Casts a fireball: pressing ShootFireball with enough mana and the cooldown passed sets the
 * fireball animation trigger. spawnFireball then spends the mana and launches the projectile in
 * the player's facing direction.
 */
using UnityEngine;

public class ShootFireball : BaseSpell
{
    // Use this for initialization
    public CharacterMovemnet characterMovemnet;
    public CharacterStats statScript;

    void Start()
    {
        characterMovemnet = GetComponent<CharacterMovemnet>();
        statScript = GetComponent<CharacterStats>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetAxis("ShootFireball") == 1 && statScript.mana >= manaCost && CooledDown())
        {
            GetComponent<Animator>().SetTrigger("fireball");
        }
    }

    void spawnFireball()
    {
        statScript.removeMana(manaCost);

        Transform newProjectile = Instantiate(Projectile, Emittpoint.transform.position, Quaternion.identity);

        // A yaw of 180 degrees mirrors the projectile for a left-facing player; the projectile is
        // destroyed after 2 seconds whether or not it hits.
        int facing = characterMovemnet.facingRight? 0 : 180;
        newProjectile.Rotate(new Vector3(0, facing, 0));

        Destroy(newProjectile.gameObject, 2);
    }

}
