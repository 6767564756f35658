/*
 * Walks a sheep back and forth along a one-unit strip to the left of where it starts, flipping its
 * sprite at each end, until EnemyHealth marks it as dying. direction holds -1 or 1 and picks the
 * branch taken each frame; destroySheep removes the object.
 */
using UnityEngine;

public class SheepAI : BaseAI
{
    int direction;
    Vector3 startPos;
    float maxDist, minDist;

    Rigidbody2D rigid;
    // Use this for initialization
    void Start()
    {
        rigid = GetComponent<Rigidbody2D>();
        direction = -1;
        startPos = transform.position;
        // The strip runs from the start x down to one unit left of it, and with direction starting
        // at -1 the sheep walks left first. For example, a start x of 5 gives bounds of 4 and 5.
        maxDist = startPos.x;
        minDist = startPos.x - 1;

    }

    // Update is called once per frame
    void Update()
    {
        bool isDying = GetComponent<EnemyHealth>().isDying;

        if (!isDying)
        {

            //hardcoded back forth movement for sheep
            switch (direction)
            {
                case -1:
                    // Moves at 0.7 units per second, so one pass of the strip takes about 1.4 s.
                    // Once past a bound, it flips and reverses on that frame, so it can end up one
                    // frame's step beyond the bound.
                    if (transform.position.x > minDist)
                        transform.position = new Vector3(transform.position.x + (direction * Time.deltaTime * 0.7f), transform.position.y, transform.position.z);
                    else
                    {
                        // Mirrors the scale directly rather than through FlipSprite, so
                        // facingRight is left unchanged.
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                        direction = 1;
                    }

                    break;

                case 1:
                    if (transform.position.x < maxDist)
                        transform.position = new Vector3(transform.position.x + (direction * Time.deltaTime * 0.7f), transform.position.y, transform.position.z);
                    else
                    {
                        Vector3 theScale = transform.localScale;
                        theScale.x *= -1;
                        transform.localScale = theScale;
                        direction = -1;
                    }


                    break;
            }

        }
    }

    public void destroySheep()
    {
        Destroy(gameObject);
    }
}
