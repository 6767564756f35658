/*
 * Shows the player's health and mana from CharacterStats as two fill Images and two numbers. Each
 * frame, each fill eases toward its current fraction by a small time-scaled step.
 */
using UnityEngine.UI;
using UnityEngine;

public class HealthbarUI : MonoBehaviour {

	public CharacterStats healthScript;
	public Image bar;
	public Image additiveBar;
	public Text text;
	public Text healthNumber;
	public Text manaNumber;
	public Image mana;
	float decreaseAmount;
	float targetHealth;
	float targetMana;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		float healthTarget = (float)healthScript.health / healthScript.maxHealth;
		if (healthTarget != targetHealth) {
			targetHealth = healthTarget;
		}

		float ManaTarget = (float)healthScript.mana / healthScript.maxMana;
		if (ManaTarget != targetMana) {
			targetMana = ManaTarget;
		}

		incrementBar(bar,targetHealth);
		incrementBar(this.mana,targetMana);
		this.healthNumber.text = healthScript.health.ToString();
		this.manaNumber.text = healthScript.mana.ToString();
	}

	void incrementBar(Image bar, float Target){
		decreaseAmount = Mathf.Abs(Mathf.Abs(bar.fillAmount) - Mathf.Abs(this.targetHealth)) > 20 ? 10f : 1f;

		// Scaling by deltaTime makes the fill move at one unit per second whatever the frame rate.
		decreaseAmount *= Time.deltaTime;

		// A step past the target is not taken, so the fill stops just short of it.
		if(bar.fillAmount < Target){
			if (!(bar.fillAmount + decreaseAmount > Target)) {
				bar.fillAmount += decreaseAmount;
			}
		} else if (bar.fillAmount > Target){
			if (!(bar.fillAmount - decreaseAmount < Target)) {
				bar.fillAmount -= decreaseAmount;
			}
		}
	}
}
