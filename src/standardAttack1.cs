/*
 * Starts a standard attack when the axis reads exactly 1 and attackSpeed seconds have passed since
 * the last one. It plays the attack animation and sound and gives the weapon's Attack this damage
 * value for the swing's hits.
 */
using UnityEngine;

public class standardAttack1 : MonoBehaviour {
	public float attackSpeed;
	private float NextFire;
	public AudioClip attack;
	public GameObject Weapon;
	public int damage;

	// Use this for initialization
	void Start () {
	}

	
	// Update is called once per frame
	void Update () {
		if (Input.GetAxis ("Standard Attack") == 1 && Time.time > NextFire) {
			this.GetComponent<Animator>().SetTrigger ("standardAttack1");
			this.GetComponent<AudioSource> ().clip = attack;
			this.GetComponent<AudioSource> ().Play ();
			NextFire = Time.time + attackSpeed;
			this.Weapon.GetComponent<Attack> ().setDamage(damage);
		}
	}
}
