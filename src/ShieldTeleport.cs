/*
 * When the player enters this trigger, puts the trigger object back at its starting spot, moves
 * the GladAI root to 0.3 units beyond the player and calls teleport on it so it turns to face
 * them.
 */
using UnityEngine;

public class ShieldTeleport : MonoBehaviour
{
    Vector2 OrigPos;
    bool teleported;
    public GameObject TopHierchyParent;
    float xPosDecrease;
    // Use this for initialization
    void Start()
    {
        OrigPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player" && teleported == false)
        {
            teleported = true;
            // If the player is left of this object, the parent lands 0.3 units left of the player;
            // otherwise it lands 0.3 units right of the player.
            xPosDecrease = collision.gameObject.transform.position.x < transform.position.x ? 0.3f : -0.3f;
            Vector2 playerPos = new Vector2(collision.gameObject.transform.position.x - xPosDecrease, 0);

            transform.position = OrigPos;
            TopHierchyParent.transform.position = new Vector2(playerPos.x, TopHierchyParent.transform.position.y);

            TopHierchyParent.GetComponent<GladAI>().teleport(collision.gameObject);

            teleported = false;
        }
    }
}
