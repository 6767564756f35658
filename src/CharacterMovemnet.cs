/*
 * Drives the player's side-scrolling movement: horizontal translation from the Horizontal axis, a
 * limited number of jumps, sprite flipping, and animator triggers for a charged light attack that
 * is released as an axe slam. FixedUpdate raycasts left and right to measure free space, and
 * Update only moves the player when the space in the facing direction exceeds MinimumWalkDistance.
 * Jumps are spent in Update and refilled while touching Ground-tagged colliders.
 */
using UnityEngine;

public class CharacterMovemnet : MonoBehaviour
{
    private Rigidbody2D rigid;
    private Animator anim;
    public float maxSpeed = 1f;
    public bool facingRight = true;
    public int maxJumps;
    public float jumpCoolDown;
    private bool isInAir;
    private int curJumps;
    private float currentRunSpeed;
    private float runSpeedIncrease = 2f;
    /// <summary>
    /// Horizontal distance to the nearest solid hit on each side, where 100 means no solid hit.
    /// Both start at 10 until the first FixedUpdate.
    /// </summary>
    private float FreeSpaceLeft = 10f;
    private float FreeSpaceRight = 10f;
    private float XMovement;
    private bool charged;
    private float nextJump;
    private float nextJumpRestore;
    readonly float MinimumWalkDistance = 0.06f;
    public AudioSource jumpSound;

    public float dashCD;
    public int dashFramesMax = 3;
    public Transform dashRayPoint;

    float dashFrames;
    float dashTime;

    private void Awake()
    {
        rigid = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
    // Use this for initialization
    void Start()
    {
        curJumps = maxJumps;
        isInAir = false;

    }

    // Update is called once per frame
    void Update()
    {
        XMovement = Input.GetAxis("Horizontal");
        if(facingRight && FreeSpaceRight > MinimumWalkDistance || !facingRight && FreeSpaceLeft > MinimumWalkDistance) {
            // Moves by the raw axis value per second, so full input covers one unit per second.
            transform.Translate(Input.GetAxis("Horizontal") * Time.deltaTime, 0, 0);
        }
        

        // Requires the axis at exactly 1, a remaining jump and the cooldown to have passed. The
        // jump itself only fires while vertical velocity is exactly 0.
        if (Input.GetAxis("Jump") == 1 && curJumps >= 1 && Time.time > nextJump)
        {
            if (rigid.velocity.y == 0)
            {
                // The impulse uses the current horizontal velocity as its x force and 4 as its
                // upward force.
                rigid.AddForce(new Vector2(rigid.velocity.x, 4), ForceMode2D.Impulse);
                anim.SetTrigger("jump");
                nextJump = Time.time + jumpCoolDown;
                curJumps--;
            }
        }
        

        if (XMovement > 0 && !facingRight || XMovement < 0 && facingRight)
        {
            FlipSprite();
        }
        anim.SetFloat("speed", Mathf.Abs(XMovement));

        // charged limits the light trigger to one per press; releasing l fires AxeSlam and clears
        // it.
        if (Input.GetKeyDown("l") && !charged)
        {
            anim.SetTrigger("light");
            charged = true;
        }
        if (Input.GetKeyUp("l"))
        {
            anim.SetTrigger("AxeSlam");
            charged = false;
        }
    }

    private void FixedUpdate() {
        CalculateFreeSpace();
    }

    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            isInAir = false;
            // Jumps refill at most once per second of ground contact.
            if (curJumps < maxJumps && Time.time > nextJumpRestore)
            {
                curJumps = maxJumps;
                nextJumpRestore = Time.time + 1;
            }
        }
        
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            isInAir = true;
        }
    }

    private void FlipSprite()
    {
        facingRight = !facingRight;
        Vector3 theScale = transform.localScale;
        // Negating the x scale mirrors the sprite along with its children.
        theScale.x *= -1;
        transform.localScale = theScale;
    }

	void CalculateFreeSpace() {
		RaycastHit2D hitFreeSpaceLeft = Physics2D.Raycast(transform.position, Vector2.left);
		RaycastHit2D hitFreeSpaceRight = Physics2D.Raycast(transform.position, Vector2.right);
        Debug.DrawRay(transform.position , Vector2.right);
		if (isCollidingObjSolid(hitFreeSpaceLeft.collider)) {
			// Only the x gap counts: a player at x 2.0 with a wall hit at 3.5 gives 1.5.
			FreeSpaceLeft = Mathf.Abs(transform.position.x - hitFreeSpaceLeft.point.x);
			} else {
			FreeSpaceLeft = 100;
		}
        if (isCollidingObjSolid(hitFreeSpaceRight.collider))
        {
            FreeSpaceRight = Mathf.Abs(transform.position.x - hitFreeSpaceRight.point.x);
		} else {
			FreeSpaceRight = 100;
		}
	}

    bool isCollidingObjSolid(Collider2D coll) {
        // Effect, Weapon, Untagged and GM objects never count as blocking, and a null collider
        // means the ray hit nothing.
        if (coll != null && coll.gameObject.tag != "Effect" && coll.gameObject.tag != "Weapon" && coll.gameObject.tag != "Untagged" && coll.gameObject.tag != "GM")
        {
            return true;
        }
        return false;
	}

    void OnParticleTrigger () {
        
    }
}
