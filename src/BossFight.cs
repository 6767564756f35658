/*
 * Turns on the boss panel as soon as any collider tagged Player enters this object's trigger area.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossFight : MonoBehaviour
{
    public GameObject bossPanel;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.gameObject.tag == "Player")
        {
            bossPanel.SetActive(true);
        }
    }
}
