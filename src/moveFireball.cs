/*
 * Moves a fireball projectile and applies 10 damage to the first enemy it touches. Awake finds the
 * player's movement script so that Start can push the ball left or right by the player's facing
 * and play its sound.
 */
using UnityEngine;

public class moveFireball : MonoBehaviour
{
    public CharacterMovemnet characterMovemnet;
    public GameObject player;
    private Rigidbody2D rigid;


    private void Awake()
    {
        characterMovemnet = GameObject.FindWithTag("Player").GetComponent<CharacterMovemnet>();
        rigid = GetComponent<Rigidbody2D>();
    }



    // Use this for initialization
    void Start()
    {
        rigid.AddForce(new Vector2(characterMovemnet.facingRight ? 100 : -100, 0));
        GetComponent<AudioSource>().Play();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Colliders tagged Effect and enemies that are already dying are skipped, so the ball
        // passes on; damage goes to the EnemyHealth on the collider's root.
        if (collision.gameObject.transform.root.tag == "Enemy" && collision.gameObject.tag != "Effect" && !collision.gameObject.transform.root.GetComponent<EnemyHealth>().isDying)
        {
            collision.gameObject.transform.root.GetComponent<EnemyHealth>().ApplyDamage(10);
            Destroy(gameObject);
        }
    }
}
