/*
 * Runs a small reaper that keeps turning to face the player. In FixedUpdate it swings when the
 * player is within closeRangeDist on both axes, or drifts toward them when within longRangeDist on
 * both axes. It finds the player by tag once in Start.
 */
using UnityEngine;

public class TinyReaperAI : BaseAI
{
    Rigidbody2D rigid;
    Vector2 startPos;

    public GameObject player;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        rigid = GetComponent<Rigidbody2D>();
        startPos = transform.position;
        player = GameObject.FindWithTag("Player");
    }

    void FixedUpdate()
    {
        if (player != null)
        {

            float distx = Mathf.Abs(player.transform.position.x - transform.position.x);
            float disty = Mathf.Abs(player.transform.position.y - transform.position.y);

            float plrPos = player.transform.position.x;
            float enmPos = transform.position.x;
            if ((plrPos > enmPos && !facingRight) || (plrPos < enmPos && facingRight))
            {
                FlipSprite();
            }


            // Both axes must be inside the range, so a player who is 0.1 away in x but far above
            // is ignored. There is no cooldown here, so Swing is triggered on every physics step
            // while the player is close.
            if (distx < closeRangeDist && disty < closeRangeDist)
            {
                closeRange();
            }
            else if (distx < longRangeDist && disty < longRangeDist)
            {
                longRange();
            }

        }
    }

    public override void closeRange()
    {
        anim.SetTrigger("Swing");
    }

    public override void mediumRange()
    {
        longRange();
    }

    public override void longRange()
    {
        // Moves at 0.5 units per second along both x and y, so the reaper flies straight toward
        // the player.
        transform.position = Vector2.MoveTowards(transform.position, player.transform.position, 0.5f * Time.deltaTime);
    }

}
