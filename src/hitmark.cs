using UnityEngine;

/// <summary>
/// Short-lived hit marker; destroy() is meant to be called once the activate animation ends.
/// </summary>
public class hitmark : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void activate()
    {
        GetComponent<Animator>().SetTrigger("activate");
    }

    public void destroy()
    {
        Destroy(gameObject);
    }

}
