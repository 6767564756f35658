/*
 * Runs a spearman on BaseAI's ray-based decisions with fixed ranges of 0.26, 0.6 and 1.2. Close
 * range triggers a melee attack, medium range walks toward the player, long range hands the throw
 * to the sprearThrow component, and Idle wanders by random turns. setWalking keeps the moving
 * flag, walkingSpeed and the Walking and Speed animator values in step. Update moves the spearman
 * while moving is set and the ray gap is above closeRangeDist.
 */
using UnityEngine;

public class spearManAI : BaseAI
{

    bool moving;

    void Start()
    {
        // Because they are set here, these values override whatever ranges were assigned on the
        // component.
        closeRangeDist = 0.26f;
        mediumRangeDist = 0.6f;
        longRangeDist = 1.2f;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (moving && distanceToObject > closeRangeDist)
        {
            // Moves by -walkingSpeed, and setWalking sets walkingSpeed negative when facing right,
            // so the net move follows the facing.
            transform.position = new Vector2(transform.position.x - (walkingSpeed * Time.deltaTime), transform.position.y);
        }
        else
        {
            setWalking(false);
        }
    }

    public override void longRange()
    {
        setWalking(false);
        GetComponent<sprearThrow>().facingRight = facingRight;
        GetComponent<sprearThrow>().setPlayerInSight(true);

    }

    public override void closeRange()
    {
        setWalking(false);
        GetComponent<Animator>().SetTrigger("closeRangeAttack");
    }

    public override void mediumRange()
    {
        float rand = randomValue();

        // randomValue lies between 0 and 1, so this walks unless it returns exactly 1 or the gap
        // is within closeRangeDist.
        if (rand < 1 && distanceToObject > closeRangeDist)
            setWalking(true);
        else
        {
            setWalking(false);
            longRange();
        }
    }

    public override void Idle()
    {
        // A value under 0.2 turns the spearman to face left and walk, a value over 0.8 turns it
        // right and walk, and anything in between stops it; one decision value is used for both
        // checks.
        if (randomValue() < 0.2)
        {
            if (facingRight)
                FlipSprite();

            setWalking(true);
        }
        else if (randomValue() > 0.8)
        {
            if (!facingRight)
                FlipSprite();

            setWalking(true);
        }
        else
        {
            setWalking(false);
        }

    }

    public void setIsFacingRight(bool direction)
    {
        facingRight = direction;
    }

    void setWalking(bool should)
    {
        walkingSpeed = facingRight ? -0.5f : 0.5f;
        anim.SetBool("Walking", should);
        if (should)
        {
            anim.SetFloat("Speed", 1.0f);
        }
        else
        {
            anim.SetFloat("Speed", 0f);
        }

        moving = should;
    }



    public void destroySpearman()
    {
        Destroy(gameObject);
    }

}
