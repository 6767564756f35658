/*
 * Gives the player a short dash that moves the body sideways for a few physics steps, makes it
 * invulnerable and plays a particle effect. Update starts a dash when the Dash input is pressed
 * after the cooldown. FixedUpdate spends the dash frames and clears invulnerability once they run
 * out. ALignDashEffect mirrors the effect to match the facing reported by CharacterMovemnet.
 */
using UnityEngine;

public class Dash : BaseSpell
{
    /// <summary>
    /// Number of FixedUpdate steps a dash lasts; copied into dashFrames each time a dash starts.
    /// </summary>
    public int dashFramesMax = 3;
    public float dashCD;
    float dashFrames;
    float dashTime;

    public Transform dashRayPoint;
    public ParticleSystem effect;
    /// <summary>
    /// Which way the effect is currently mirrored; comparing it with CharacterMovemnet means the
    /// scale is only rewritten when the facing has changed.
    /// </summary>
    bool facingRight;

    public AudioClip dashSound;

    // Use this for initialization
    void Start()
    {
        effect.Stop();
        ALignDashEffect();
    }

    // Update is called once per frame
    void Update()
    {
        // dashTime starts at zero, so the first dash is allowed once Time.time exceeds dashCD.
        if(Input.GetAxis("Dash") == 1 && Time.time - dashTime > dashCD)
        {
            GetComponent<AudioSource>().clip = dashSound;
            GetComponent<AudioSource>().Play();

            dashFrames = dashFramesMax;
            GetComponent<CharacterStats>().setIsInvunrable(true);
            dashTime = Time.time;
            ALignDashEffect();
            effect.Play();
        }
    }

    void ALignDashEffect()
    {
        //align the Dash particle effect with the current facing direction of the player
        if(!GetComponent<CharacterMovemnet>().facingRight && facingRight)
        {
            effect.transform.localScale = new Vector2(-1, effect.transform.localScale.y);
            facingRight = false;
        }
        if (GetComponent<CharacterMovemnet>().facingRight && !facingRight)
        {
            effect.transform.localScale = new Vector2(1, effect.transform.localScale.y);
            facingRight = true;
        }
    }

    private void FixedUpdate()
    {
        bool facing = GetComponent<CharacterMovemnet>().facingRight;

        // Speed is 10 units per second; it is scaled by Time.deltaTime below, so with a 0.02 s
        // physics step each dash frame moves 0.2 units.
        float dashVel = facing ? 10 : -10;

        if (dashFrames > 0)
        {
            dashVel *= Time.deltaTime;

            Vector2 castDir = facing ? Vector2.right : Vector2.left;

            //check for obstacles during the dash if the player will dash through them
            RaycastHit2D hit = Physics2D.Raycast(dashRayPoint.position, castDir);
            // If a Ground or wall collider lies closer than this frame's step, the step is cut to
            // the hit distance and the dash ends, so the body stops at the surface instead of
            // passing through it. dashFrames then drops below zero, which still reads as no dash.
            if (hit.collider != null && hit.distance < (Mathf.Abs(dashVel)))
            {
                if(hit.collider.gameObject.tag == "Ground" || hit.collider.gameObject.tag == "wall")
                {
                    dashVel = facing? hit.distance : hit.distance * -1;
                    dashFrames = 0;
                }
            }

            transform.Translate(new Vector3(dashVel, 0, 0));
            dashFrames--;
        }
        else
        {
            // This branch runs every frame with no dash left; the isInvunrable check makes the
            // clear and the effect stop happen once after each dash, not on every frame.
            if (GetComponent<CharacterStats>().isInvunrable)
            {
                GetComponent<CharacterStats>().setIsInvunrable(false);
                effect.Stop();
            }
        }

            
    }
}
