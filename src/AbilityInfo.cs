/*
 * Holds one ability's cost, icon and text as public fields. Other code or the Inspector must set
 * them, since the empty Awake and Update run no logic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AbilityInfo : MonoBehaviour 
{

    public  int            manacost;
    public  Sprite         thumbnail;
    public  string         desc = "None";
    public  string         key = "None";
    public  string         name = "Null";
   

    void Awake()
    {
        
    }

    void Update()
    {

    }
}
