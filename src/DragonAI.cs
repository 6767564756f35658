/*
 * Drives a dragon boss from two raycasts and animation triggers. FixedUpdate casts a diagonal ray
 * from the bite socket and a leftward ray from the front socket, and from their hits sets the
 * shouldBite, shouldFlame and shouldKick flags. Update picks one attack trigger from those flags
 * once per cooldown while the dragon is not dying. spawnFireBreath and stopFireBreath create and
 * fade the flame object, which they share through the flameBreath field, and destroyDragon drops a
 * power-up and a level teleporter and removes the invisible wall.
 */
using UnityEngine;

public class DragonAI : BaseAI
{
    public GameObject inFrontCameraSocket, BiteCameraSocket, flameSpawnPoint, flameBreathObject, powerUpDrop, invisWall, teleporter;

    public Transform teleSpawnPoint;

    /// <summary>
    /// Horizontal gap to the player measured by the front ray; the kick is only used when this is
    /// under 2 units.
    /// </summary>
    float infrontDistance;

    bool shouldFlame, shouldBite, shouldKick;
    GameObject flameBreath;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        bool isDying = GetComponent<EnemyHealth>().isDying;

        // The order sets the priority: flame at a 40% chance when the player is ahead, then bite,
        // then kick when close, then a random flame under 0.2 or a slam over 0.7. randomValue
        // holds its value until DecisionCooldown passes, so every check in one pass sees the same
        // number. For example, 0.5 with nothing in range fires no trigger, but the cooldown still
        // restarts.
        if (Time.time > nextAttackTime && !isDying)
        {
            if (shouldFlame && randomValue() < 0.4f)
                anim.SetTrigger("Flame");

            else if (shouldBite)
                anim.SetTrigger("Bite");

            else if (shouldKick && infrontDistance < 2)
                anim.SetTrigger("Kick");

            else if (randomValue() < 0.2f)
                anim.SetTrigger("Flame");

            else if (randomValue() > 0.7f)
                anim.SetTrigger("Slam");

            nextAttackTime = Time.time + cooldown;
        }
    }

    private void FixedUpdate()
    {
        // Casts down and to the left at 45 degrees from the bite socket, with z flattened to 0.
        RaycastHit2D biteHit = Physics2D.Raycast(
            new Vector3(
                BiteCameraSocket.transform.position.x,
                BiteCameraSocket.transform.position.y,
                0),
            new Vector2(-4, -4)
            );

        RaycastHit2D flameHit = Physics2D.Raycast(
            new Vector3(
                inFrontCameraSocket.transform.position.x,
                inFrontCameraSocket.transform.position.y,
                0),
            Vector2.left);

        // When the ray hits no collider, the flags keep their last values rather than being
        // cleared.
        if (biteHit.collider != null)
        {
            if (biteHit.collider.gameObject.tag == "Player")
                shouldBite = true;

            else
                shouldBite = false;

        }

        if (flameHit.collider != null)
        {

            if (flameHit.collider.gameObject.tag == "Player")
            {
                shouldKick = true;
                shouldFlame = true;
                infrontDistance = Mathf.Abs(transform.position.x - flameHit.point.x);
            }
            else
            {
                shouldKick = false;
                shouldFlame = false;
            }
        }
    }

    /// <summary>
    /// Creates the flame as a child of the spawn point so it follows it, tilted 43 degrees about z.
    /// </summary>
    public void spawnFireBreath()
    {

        flameBreath = Instantiate(flameBreathObject, flameSpawnPoint.transform.position, Quaternion.identity);
        flameBreath.transform.Rotate(new Vector3(0, 0, 43));
        flameBreath.transform.SetParent(flameSpawnPoint.transform);

        //adjust the bounding box of the flameBreat objeact to match the length of the flame partilce

        CapsuleCollider2D capsule = flameBreath.gameObject.GetComponent<CapsuleCollider2D>();

        // Stretches the collider to 3 units and shifts its centre by half that, 1.5, so it reaches
        // out from the spawn point instead of being centred on it.
        capsule.size = new Vector2(3f, capsule.size.y);
        capsule.offset = new Vector2(1.5f, capsule.offset.y);




    }

    public void stopFireBreath()
    {
        // Turning off the first child's emission lets the particles already alive finish, and the
        // object is destroyed one second later. This needs spawnFireBreath to have run first,
        // since flameBreath is only set there.
        var emission = flameBreath.transform.GetChild(0).GetComponent<ParticleSystem>().emission;
        emission.enabled = false;


        Destroy(flameBreath.gameObject, 1f);

    }

    public void destroyDragon()
    {
        Instantiate(powerUpDrop, transform.position, Quaternion.identity);

        GameObject tele = Instantiate(teleporter, teleSpawnPoint.position, Quaternion.identity);
        // The teleporter is set to load the scene named Level 2 when the player touches it.
        tele.GetComponent<levelTeleport>().LevelToLoad = "Level 2";

        Destroy(invisWall);

        Destroy(gameObject);
    }
}
