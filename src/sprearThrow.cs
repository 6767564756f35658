/*
 * Throws spears for an enemy. setPlayerInSight(true) makes the next Update set the ThrowSpear
 * trigger once and clear the flag. ThrowSpear spawns the projectile at point, facing the way given
 * by this component's facingRight.
 */
using UnityEngine;

public class sprearThrow : MonoBehaviour
{
    private bool PlayerInSight;
    public bool facingRight;

    public GameObject projectile;
    public GameObject point;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayerInSight)
        {
            GetComponent<Animator>().SetTrigger("ThrowSpear");
            setPlayerInSight(false);
        }
    }

    public void ThrowSpear()
    {
        Vector3 pos = new Vector3(point.transform.position.x, point.transform.position.y, 0);

        GameObject spear = Instantiate(projectile, pos, Quaternion.identity);

        // Set before the spear's Start runs, which reads it to pick the force and rotation.
        spear.GetComponent<moveSpear>().setIsFacingRight(facingRight);
    }

    private void OnTriggerEnter2D(Collider2D obj)
    {

    }

    public void setPlayerInSight(bool result)
    {
        PlayerInSight = result;
    }
}
