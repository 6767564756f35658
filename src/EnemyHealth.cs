using UnityEngine;

public class EnemyHealth : MonoBehaviour
{


    public int health, maxhealth;

    //for one time death event
    public bool isDying;
    public bool knockBackable;


    // Use this for initialization
    void Start()
    {
        isDying = false;
        health = maxhealth;
    }

    // Update is called once per frame
    void Update()
    {
        // isDying makes the death event run once: the trigger or the destroy happens on only one
        // frame.
        if (health <= 0 && !isDying)
        {

            if (animationUponDeath)
            {
                GetComponent<Animator>().SetTrigger("DeathAnim");
            }
            else
                Destroy(gameObject);
            isDying = true;

        }
    }

    public void ApplyDamage(int dmg)
    {
        // Health can go below zero; Update treats any value of zero or less as death.
        health -= dmg;

        BaseAI baseAI = GetComponent<BaseAI>();

        //audio on taking damage please
        if(GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().Play();
        }


        if (baseAI != null)
        {
            //turn around on taking damage.... when needed
            if (turnOnDmgTaken && GameObject.FindWithTag("Player").GetComponent<CharacterMovemnet>().facingRight == baseAI.facingRight)
            {
                baseAI.FlipSprite();
            }
        }
    }

    public bool animationUponDeath;


    public bool turnOnDmgTaken = true;
}
