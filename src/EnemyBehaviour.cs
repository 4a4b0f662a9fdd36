/*
 * When a collider named Ninja enters its trigger, plays the enemy's death animation and damage
 * number. Outside the Invincible state it also opens the window cutscene on the side the enemy
 * faces (right when its x scale is negative), with a camera shake and a glass sound; in Invincible
 * it only plays a slice sound.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {

	private Animator anim;
	public EnemyDamageScore es;

	private void OnEnable(){
		anim = GetComponent<Animator>();
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "Ninja"){		

			anim.SetTrigger(Enums.AnimationTriggers.boss_death.ToString());
			es.ShowDamage();
			if(StaticCollection._currentGamestate != Enums.Gamestates.Invincible){
				if(gameObject.transform.localScale.x < 0){
					EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.PigWindowCutsceneContainerRight, true);				
				}else{
					EventHandler.TriggerSetGameObjectActive(Enums.GameObjectsToHandle.PigWindowCutsceneContainerLeft, true);
				}
				EventHandler.TriggerCameraShake();				
				EventHandler.TriggerSound(Enums.SoundIndices.glass_break);
			}else{
				EventHandler.TriggerSound(Enums.SoundIndices.enemy_slice);
			}
		}
	}
}
