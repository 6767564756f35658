/*
 * Launches a spear once: Start pushes it sideways with 250 units of force according to facingRight
 * and rotates it to point that way. Update schedules its removal after 2 seconds.
 */
using UnityEngine;

public class moveSpear : MonoBehaviour
{
    public bool facingRight;

    GameObject parent;
    // Use this for initialization
    void Start()
    {
        if (facingRight)
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(250, 0));
            transform.Rotate(new Vector3(0, 0, 270));
        }
        else
        {
            GetComponent<Rigidbody2D>().AddForce(new Vector2(-250, 0));
            transform.Rotate(new Vector3(0, 0, 90));
        }
    }

    /// <summary>
    /// Must be called before Start runs, since Start reads facingRight only once.
    /// </summary>
    public void setIsFacingRight(bool direction)
    {
        facingRight = direction;
    }

    // Update is called once per frame
    void Update()
    {
        Destroy(gameObject, 2);
    }

}
