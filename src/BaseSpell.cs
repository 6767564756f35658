using UnityEngine;

public class BaseSpell : MonoBehaviour
{
    // Bas class for all specific spells,
    // has general atibutes like damage etc.

    protected Animator anim;
    public float cooldown;

    // Damage that the spell does
    public int damage;

    public GameObject Emittpoint;

    // How much mana is required to cast this spell
    public int manaCost;

    public Transform Projectile;

    // Field for time for next spell anim frame
    private float timeForNextSpell;

    // Use this for initialization
    void Start()
    {
               
    }

    // Update is called once per frame
    void Update()
    {

    }

    // cooldown logic
    protected bool CooledDown()
    {
        // Checking also arms the next window, so a true result must mean the spell is actually
        // cast.
        if (Time.time >= timeForNextSpell)
        {
            timeForNextSpell = Time.time + cooldown;
            return true;
        }
        return false;
    }

    // Rotate effects with player since there is no animation that does that at the moment
    protected Vector3 rotateWithPlayer()
    {
        // Returns 0 or 180 degrees on x depending on facing, for effects that must flip with the
        // player.
        int dir = GetComponent<CharacterMovemnet>().facingRight ? 0 : 180;

        return new Vector3(dir, 0, 0);
    }
}
