using UnityEngine;

public class TargetdummyAI : BaseAI
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void destroyTargetdummy()
    {
        Destroy(gameObject);
    }
}
