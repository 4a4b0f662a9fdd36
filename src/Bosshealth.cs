/*
 * Shows boss health as an image fill that drops one step per damage event, with the step size
 * taken from the maxHealth of the first event.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bosshealth : MonoBehaviour
{
	public Image Healthbar;
	private float tempMaxHealth;
	private bool getMaxHealthOnce;

	public void OnEnable ()
	{
		Healthbar.fillAmount = 1f;
		EventHandler.OnBossDamaged += DecreaseHealth;
		getMaxHealthOnce = true;
	}

	public void OnDisable ()
	{
		Healthbar.fillAmount = 0f;
		EventHandler.OnBossDamaged -= DecreaseHealth;
	}

	public void DecreaseHealth (float maxHealth)
	{
		if(getMaxHealthOnce){
			tempMaxHealth = maxHealth;
			getMaxHealthOnce = false;
		}
		if (Healthbar.fillAmount > 0f){
			// With maxHealth 4, each event removes 0.25, so the fourth event empties the bar (1 →
			// 0.75 → 0.5 → 0.25 → 0) and the next event reads maxHealth again.
			Healthbar.fillAmount -= 1f / tempMaxHealth;
		}
		if(Healthbar.fillAmount == 0f){
			getMaxHealthOnce = true;
		}
	}
}
