using UnityEngine;

/// <summary>
/// Channelled beam: held input keeps it active, releasing stops emission and damage and destroys
/// the beam.
/// </summary>
public class BatBeam : BaseSpell {

    // Reference variable to class
    public CharacterMovemnet characterMovemnet;

    public CharacterStats statScript;

    // The bat beam to be instantiated
    public GameObject beamSystem;

    // the effect to be instantiated
    private GameObject beam;

    // Where to instantiate the beam
    public GameObject spawnPoint;

    // Size of beam capsule collider in x-plane
    public int colliderXsize=2;
    

	// Use this for initialization
	void Start ()
    {
        // To get reference to the class we need access to form other classes
        characterMovemnet = GetComponent<CharacterMovemnet>();

        // Reference to CharcterStats
        statScript = GetComponent<CharacterStats>();

        anim = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        // PC Input; the cooldown gates only the start, a running beam goes on while held
        if (Input.GetAxis("BatBeam") == 1 && statScript.mana >= manaCost && (anim.GetBool("batBeam") || CooledDown()))
        {

            // First successful tick starts the cast animation, later ticks switch to the channel
            // state.
            if (!anim.GetBool("batBeam"))
            {
                anim.SetBool("batBeam",true);
            }
            else
            {// This is fishy, should be some kind of channeling sound, with more efects and sound
                    anim.SetBool("ChannelingBat", true);
            }
                        
        }
        else  
        {
            // Idea here is that we can play an animation when player lets go of beam rather than when he starts
            // A check so he won't get nullpointer exeption if beam is not initiated
            anim.SetBool("ChannelingBat", false);
            anim.SetBool("batBeam", false);
            // Beam is only created by spawnBatBeam, so it can still be null here.
            if (beam != null)
            {
                // Stops paricle emission and desroys after 1 sec to avoid instant destroy while playing particles
                // Bool to stop dmg in BatDmg maybe not that elegant but oh well...
                beam.transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
                // Stopping damage and the collider right away matters because the object lives one
                // more second for the particles.
                beam.GetComponent<BatDmg>().isActive = false;
                beam.GetComponent<CapsuleCollider2D>().enabled = false;
                Destroy(beam.gameObject, 1);    
            }
        }
	}
    void FixedUpdate()
    {
    }
    public void spawnBatBeam()
    {
        // Meant to be called from the cast animation; each call replaces the stored beam
        // reference.
        beam = Instantiate(beamSystem, spawnPoint.transform.position, Quaternion.identity);
        // Can be done better obviously. Just to rotate to player direction
        float yRot = GetComponent<CharacterMovemnet>().facingRight ? 270 : 90;
        float zRot = GetComponent<CharacterMovemnet>().facingRight ? 0: 180;
        beam.transform.rotation = Quaternion.Euler(0, 0, zRot);
        beam.transform.GetChild(0).rotation = Quaternion.Euler(0, yRot, 0);
        // Length of beam, setting capsuleCollider2D size
        beam.GetComponent<CapsuleCollider2D>().size = new Vector2(1.2f, .3f);
        // Offset of half the 1.2 length puts the capsule's back end at the spawn point, extending
        // forward.
        beam.GetComponent<CapsuleCollider2D>().offset = new Vector2(0.6f,0);
        // Sets particle bat beam effect as a child to player so it follows player movment - important!
        beam.gameObject.transform.SetParent(this.gameObject.transform);
    }
}
