using System;
using UnityEngine;

/// <summary>
/// Base enemy AI: each physics step a ray in the facing direction measures the distance to whatever
/// it hits and picks an attack by range.
/// </summary>
public class BaseAI : MonoBehaviour
{


    protected Animator anim;

    protected float nextAttackTime, nextDecisionTime, distanceToObject, previousRandValue;
    //All the distances for when to do an attack
    public float closeRangeDist, mediumRangeDist, longRangeDist, cooldown, DecisionCooldown;

    //walking speed
    protected float walkingSpeed;

    //the direction the enemy is facing 
    public bool facingRight;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {

        //Raycasting to determine the distance from the enemy to the player

        //Shots a ray in the direction the enemy is currently facing with a origin at the position of the enemy
        Vector2 castDir = facingRight ? Vector2.right : Vector2.left;

        RaycastHit2D hit = Physics2D.Raycast(transform.position, castDir);

        Debug.DrawRay(transform.position, castDir);

        // When the ray hits nothing, hit.point is zero, so this distance becomes the enemy's own
        // absolute x.
        float distBetweenEnemyAndObject = Math.Abs(transform.position.x - hit.point.x);

        distanceToObject = distBetweenEnemyAndObject;

        //cool down if statement so the AI can make decisions
        if (Time.time > nextAttackTime)
        {
            //if the ray detects the player then decide what attack to do or if to walk towards the player
            if (hit.collider != null && hit.collider.gameObject.transform.root.tag == "Player")
            {

                //Making sure the enemy isn't walking since players can't be in two spots at once
                GetComponent<Animator>().SetBool("Walking", false);

                //AI chooses what attack to perform depending on how close the player is

                if (distBetweenEnemyAndObject < closeRangeDist)
                {
                    closeRange();
                }
                else if (distBetweenEnemyAndObject < mediumRangeDist)
                {
                    mediumRange();
                }
                else if (distBetweenEnemyAndObject > mediumRangeDist && distBetweenEnemyAndObject < longRangeDist)
                {
                    longRange();
                }

                //sets the next time the enemy can make a decision
                nextAttackTime = Time.time + cooldown;
            }
            else
            {
                //if the enemy can't see the player then idle around or move towards the player if close
                Idle();
            }
        }
    }

    public virtual void Idle()
    {
        //not implemented
    }



    public virtual void closeRange()
    {
        //not implemented
    }

    public virtual void mediumRange()
    {
        //not implemented
    }

    public virtual void longRange()
    {
        //not implemented
    }

    public void setIsFacingRight(bool direction)
    {
        facingRight = direction;
    }

    /// <summary>
    /// Returns the same random value until DecisionCooldown passes, so several checks in one
    /// decision share one roll.
    /// </summary>
    protected float randomValue()
    {
        //won't change the rand value till the cooldown passes this is so the enemy doesn't look spazzy while
        //making AI decisions

        if (Time.time >= nextDecisionTime)
        {
            previousRandValue = UnityEngine.Random.value;
            nextDecisionTime = Time.time + DecisionCooldown;
            return previousRandValue;
        }

        return previousRandValue;


    }

    /// <summary>
    /// Flips both the facing flag and the X scale, so the two always change together.
    /// </summary>
    public void FlipSprite()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        theScale.x *= -1;
        transform.localScale = theScale;
    }
}
