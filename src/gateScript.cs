/*
 * Controls an arena gate through Animator triggers. A leftward ray opens it once the player is
 * within 1 unit, and the player entering the trigger area closes it and lights the spotlight.
 * openExit plays the exit animation.
 */
using UnityEngine;

public class gateScript : MonoBehaviour
{
    public Transform OpenCheckEmitt;
    public Light spotlight; 

    bool open;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit2D hit = Physics2D.Raycast(OpenCheckEmitt.position, Vector2.left);

        if (hit.collider != null)
        {
            // open latches to true, so the Open trigger fires only once for each gate.
            if (hit.collider.gameObject.tag == "Player" && hit.distance < 1 && !open)
            {
                GetComponent<Animator>().SetTrigger("Open");
                open = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player")
        {
            GetComponent<Animator>().SetTrigger("Close");
            spotlight.enabled = true;
        }
    }

    public void openExit()
    {
        GetComponent<Animator>().SetTrigger("OpenExit");
    }
}
