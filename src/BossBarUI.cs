/*
 * Mirrors a boss's EnemyHealth on a fill Image and a number, and moves the fill toward
 * health/maxhealth by a small time-scaled step each frame. Once the health script is gone, the
 * panel is hidden.
 */
using UnityEngine.UI;
using UnityEngine;

public class BossBarUI : MonoBehaviour
{

    public EnemyHealth healthScript;
    public Image bar;
    public Text text;
    public Text healthNumber;
    float decreaseAmount;
    float targetHealth;
    public GameObject panel;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (healthScript)
        {
            // The float cast keeps the fraction, so 30 of 120 gives 0.25.
            float healthTarget = (float)healthScript.health / healthScript.maxhealth;

            if (healthTarget != targetHealth) {
                targetHealth = healthTarget;
            }


            incrementBar(this.bar, targetHealth);
            this.healthNumber.text = (healthScript.health).ToString();
        }else {
            if(panel != null && panel.activeSelf) {
                panel.SetActive(false);
            }
        }


    }

    void incrementBar(Image bar, float Target)
    {
        // For fill values between 0 and 1 this yields a rate of one fill unit per second, which is
        // then scaled by deltaTime.
        decreaseAmount = Mathf.Abs(Mathf.Abs(bar.fillAmount) - Mathf.Abs(this.targetHealth)) > 20 ? 10 : 1;

        decreaseAmount *= Time.deltaTime;

        // A step that would overshoot is skipped, so the bar halts within one step of the target.
        // For example, a fill of 0.26 with a step of 0.016 toward 0.25 stays put.
        if (bar.fillAmount < Target)
        {
            if (!(bar.fillAmount + decreaseAmount > Target))
            {
                bar.fillAmount += decreaseAmount;
            }
        }
        else if (bar.fillAmount > Target)
        {
            if (!(bar.fillAmount - decreaseAmount < Target))
            {
                bar.fillAmount -= decreaseAmount;
            }
        }
    }
}
