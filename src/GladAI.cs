using UnityEngine;

/// <summary>
/// Gladiator: walks, strikes and throws its shield; each attack sets the weapon's damage and
/// knockback before it lands.
/// </summary>
public class GladAI : BaseAI
{

    public GameObject weapon;
    public float shieldThrowCooldown = 5;
    public GameObject Arena;


    public float nextShieldThrow;

    bool walking;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {

        // Walking stops inside close range whatever the last decision was.
        if (distanceToObject < closeRangeDist)
        {
            Walk(false);
        }

        if (walking)
        {
            float walkingSpeed = facingRight ? 0.5f : -0.5f;
            transform.Translate(walkingSpeed * Time.deltaTime, 0, 0);
        }
    }

    public override void closeRange()
    {
        Walk(false);
        // Both checks use the same held roll, so a value of exactly 0.7 picks neither attack.
        if (randomValue() < 0.7)
        {
            StrikeAttack();
        }

        else if (randomValue() > 0.7)
        {
            TripleStrikeAttack();
        }
    }

    public override void mediumRange()
    {
        longRange();
    }

    public override void longRange()
    {

        // The shield throw needs half the roll and the throw cooldown; with the cooldown not over,
        // a roll over 0.5 walks and a lower one does nothing.
        if (randomValue() < 0.5 && Time.time > nextShieldThrow)
        {
            anim.SetTrigger("ShieldThrow");
            Walk(false);
            nextShieldThrow = Time.time + shieldThrowCooldown;
        }
        else if (randomValue() > 0.5)
        {
            Walk(true);
        }
    }

    void Walk(bool should)
    {
        anim.SetBool("Walking", should);
        walking = should;
    }

    //called when the player turns around and attacks the enemy behind him
    public void teleport(GameObject player)
    {
        anim.SetTrigger("Teleport");

        // Faces the player after the teleport and uses a softer hit, so the sudden turn does not
        // land a full strike.
        if ((player.transform.position.x > transform.position.x && !facingRight) || (player.transform.position.x < transform.position.x && facingRight))
        {
            FlipSprite();

            //we do this decision here because we don't want the player to get auto fiped and killed
            //by a big gladAI attack
            weapon.GetComponent<dmgPlayer>().damage = 20;
            weapon.GetComponent<dmgPlayer>().knocksBack = true;
        }
    }

    void StrikeAttack()
    {
        anim.SetTrigger("Strike");
        weapon.GetComponent<dmgPlayer>().damage = 25;
        weapon.GetComponent<dmgPlayer>().knocksBack = true;
    }

    void TripleStrikeAttack()
    {
        anim.SetTrigger("TripleStrike");
        weapon.GetComponent<dmgPlayer>().damage = 9;
        weapon.GetComponent<dmgPlayer>().knocksBack = false;
    }

    void ShieldBlock()
    {
        anim.SetTrigger("ShieldBlock");
    }

    // Called with the knight dies release the exit

    private void OnDestroy()
    {
        // Opens the arena exit when the gladiator is destroyed, if an arena with a gate is
        // assigned.
        if (Arena)
        {

            gateScript script = Arena.GetComponent<gateScript>();


            //if the arena has a gate to open then open it
            if (script)
            {
                script.openExit();
            }



        }
    }
}
