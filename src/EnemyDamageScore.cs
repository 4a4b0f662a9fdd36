/*
 * Shows the current score as text over an enemy and plays its show_damage animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyDamageScore : MonoBehaviour {

	private Animator anim;
	private Vector3 tempScale;

	private void OnEnable(){
		anim = GetComponent<Animator>();
	}

	public void ShowDamage(){
		tempScale = GetComponent<RectTransform>().localScale;
		if(transform.parent.GetComponent<RectTransform>().localScale.x < 0){
			// A child's scale multiplies its parent's, so -1 under a mirrored parent keeps the
			// text reading the right way round. The magnitude is always forced to 1.
			tempScale.x = -1;
		}else{
			tempScale.x = 1;
		}
		GetComponent<RectTransform>().localScale = tempScale;
		GetComponent<Text>().text = StaticCollection._score.ToString();
		anim.SetTrigger("show_damage");
	}
}
