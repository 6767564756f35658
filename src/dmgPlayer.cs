/*
 * Damages the player on trigger contact, either once on entry or repeatedly while overlapping when
 * isOverTime is set, with DamageCooldown seconds between hits. A successful hit spawns an impact
 * particle and can knock the player away from this object. The object can also destroy itself on
 * impact. Hits stop once mainObject's EnemyHealth reports that it is dying.
 */
using UnityEngine;

public class dmgPlayer : MonoBehaviour {

    public int damage;
    public bool knocksBack;
    public float knockForce = 1f;
    public GameObject impact;
    public bool isOverTime;
    public float DamageCooldown = 0.5f;
    /// <summary>
    /// Shared by the enter and stay paths, so the two cannot both hit within one cooldown.
    /// </summary>
    private float nextDamageTick;
    public bool destroyOnImpact;
    public GameObject mainObject;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D collision) {
        if (collision.gameObject.tag == "Player")
        {
            DoDamage(collision);
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if (isOverTime && collision.gameObject.tag == "Player")
        {
            DoDamage(collision);
        }
    }

    Quaternion getRotation(float x)
    {
        // A player left of this object gets a 90 degree yaw, otherwise 270.
        if (x < transform.position.x)
        {
            return Quaternion.Euler(0, 90, 0);
        }
        return Quaternion.Euler(0, 270, 0);
    }

    void DoDamage(Collider2D collision) {
        // A null mainObject skips the dying check.
        if (mainObject == null || !mainObject.GetComponent<EnemyHealth>().isDying)
        {
            if (Time.time > nextDamageTick)
            {
                // Reads CharacterStats from the Player-tagged collider; false means the player was
                // invulnerable.
                bool successful = collision.gameObject.GetComponent<CharacterStats>().applyDamage(damage);

                if (successful)
                {
                    Quaternion rot;
                    Vector3 otherPos = collision.gameObject.transform.position;

                    Vector3 pos = new Vector3(otherPos.x, otherPos.y);

                    GameObject impactParticle = Instantiate(impact, pos, getRotation(otherPos.x));

                    int sign = collision.gameObject.transform.position.x < transform.position.x ? -1 : 1;
                    if (knocksBack)
                    {
                        // Pushes the player away from this object: with knockForce 1 and the
                        // player on the left, the impulse is (-1, 2).
                        Vector2 force = new Vector2(sign * knockForce, 2);
                        collision.gameObject.GetComponent<Rigidbody2D>().AddForce(force, ForceMode2D.Impulse);
                    }

                    ParticleSystem particle = impactParticle.GetComponent<ParticleSystem>();
                    Destroy(impactParticle, particle.main.duration + 1);
                    // The cooldown only starts on a successful hit, so a blocked hit can be
                    // retried on the next frame.
                    nextDamageTick = Time.time + DamageCooldown;
                }
                
                // Runs on any contact past the cooldown, whether or not damage was applied.
                if(destroyOnImpact) {
                    Destroy(gameObject);
                }
            }
        }
    }
}
