/*
 * Deals melee hits from a weapon trigger to objects whose root is tagged Enemy, at most one hit
 * per DamageCooldown seconds. Each accepted contact damages the enemy and may knock it back,
 * spawns impact, hit and mana particles, and adds manaPerHit mana to the player's CharacterStats.
 * standardAttack1 sets Damage through setDamage before each swing.
 */
using UnityEngine;

public class Attack : MonoBehaviour {
	public GameObject parent;
	public int Damage;
	public float DamageCooldown = 0.2f;

	private float nextDamageTick;
	private CharacterStats parentscript;
	public bool knocksback;
	public GameObject impact;
	public GameObject hitmark;
    public GameObject hitEffect;
    public Transform effectEmittPoint;

    public GameObject manaParticle;
    public int manaPerHit;

    private ContactPoint2D[] contacts;
	// Use this for initialization
	void Start () {
		parentscript = GameObject.FindWithTag ("Player").GetComponent<CharacterStats> ();
	}
	

	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D(Collider2D collision){
		Transform collisionRoot = collision.gameObject.transform.root;
		// The cooldown gates the whole block, so particles and mana are granted only once per tick
		// even if several enemy colliders enter.
		if (collisionRoot.tag == "Enemy" && Time.time >= nextDamageTick) {
		    if (collisionRoot.GetComponent<EnemyHealth> () && collision.gameObject.tag != "Effect")
            {
                collisionRoot.GetComponent<EnemyHealth> ().ApplyDamage (Damage);
			} else {
                Debug.LogWarning ("Error, target does not have a enemyHealth Script");
			}
            if (collisionRoot.GetComponent<EnemyHealth> () && collisionRoot.GetComponent<EnemyHealth>().knockBackable) {
				// The side is measured against the object named Player: an enemy left of the
				// player gets an impulse of (-2, 3), otherwise (2, 3).
				int sign = collisionRoot.transform.position.x < GameObject.Find ("Player").transform.position.x ? -1 : 1;
				collisionRoot.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (sign * 2, 3), ForceMode2D.Impulse);
			}
			Quaternion rot;
			Vector3 point = collision.transform.position - transform.position;
			// Adding the offset back to the weapon position gives the collider's own position.
			Vector3 pos = transform.position + point;
			// A weapon at or right of the target yields a 90 degree yaw, otherwise 270.
			if (transform.position.x >= collision.gameObject.transform.position.x) {
				rot = Quaternion.Euler (0,90,0 );
			} else {
				rot = Quaternion.Euler (0, 270, 0 );
			}
			GameObject impactParticle = Instantiate (impact, pos, rot);
			ParticleSystem particle = impactParticle.GetComponent<ParticleSystem>();
			// Kept one second beyond the particle system's duration before removal.
			Destroy(impactParticle , particle.main.duration + 1);

            Vector3 effectEmittPos = effectEmittPoint ? effectEmittPoint.position : pos;

            Instantiate (hitEffect, effectEmittPos, Quaternion.identity);
            parentscript.addMana (manaPerHit);
            // Set even when the target lacked EnemyHealth, so the cooldown still starts.
            nextDamageTick = Time.time + DamageCooldown;

            #region manaParticle Display

            Vector3 position = new Vector3(transform.position.x,transform.position.y-0.2f,transform.position.z);
            if (manaParticle != null) {
                GameObject mp = Instantiate(manaParticle, position, transform.rotation);
                ParticleSystem ps = mp.GetComponent<ParticleSystem>();
                Destroy(mp, ps.main.duration + 1);
            }
            #endregion
        }
    }

    public void setDamage(int dmg) {
    	Damage = dmg;
    }

}
