/*
 * Keeps pools of particle objects and places them at fixed targets when EventHandler asks for an
 * effect. Each enable fills five lists with pooledAmount inactive copies of each prefab. An object
 * counts as free while it is inactive in the hierarchy and becomes taken when
 * SetParticleToPosition moves and activates it. SpawnParticleEffect maps each trigger to one or
 * two pools and takes the first free object from each; if a pool has none free, that effect is
 * skipped. Objects return to a pool only when something else deactivates them.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleSpawner : MonoBehaviour
{
	public GameObject Ninja;
	private int currentNinjaPosition;
	public Transform LeftMovementTarget;
	public Transform RightMovementTarget;
	public Transform MiddleMovementTarget;

	public Transform LeftTopMovementTarget;
	public Transform RightTopMovementTarget;
	public Transform MiddleTopMovementTarget;

	public Transform BossPlattformMovementTarget;
	public GameObject LandingParticles;
	public GameObject DashParticles;
	public GameObject TeleportParticles;
	public GameObject WooshParticles;
	public GameObject BackwardsWooshParticles;

	/// <summary>
	/// The spawn loops index these lists up to pooledAmount, so that value must not change after
	/// OnEnable.
	/// </summary>
	private List<GameObject> LandingParticlesPool;
	private List<GameObject> DashParticlesPool;
	private List<GameObject> TeleportParticlesPool;
	private List<GameObject> WooshParticlesPool;
	private List<GameObject> BackwardsWooshParticlesPool;
	public int pooledAmount;
	private Vector3 particleOrientation = Vector3.zero;

	private void OnEnable(){
		LandingParticlesPool = new List<GameObject>();
		DashParticlesPool = new List<GameObject>();
		TeleportParticlesPool = new List<GameObject>();
		WooshParticlesPool = new List<GameObject>();
		BackwardsWooshParticlesPool = new List<GameObject>();

		// Each enable builds new lists and new copies, with exactly pooledAmount entries in each
		// list.
		for(int i =0; i < pooledAmount; i++){			
			GameObject dashParticleTempObj = Instantiate(DashParticles);
			dashParticleTempObj.SetActive(false);
			DashParticlesPool.Add(dashParticleTempObj);

			GameObject teleportParticleTempObj = Instantiate(TeleportParticles);
			teleportParticleTempObj.SetActive(false);
			TeleportParticlesPool.Add(teleportParticleTempObj);

			GameObject landingParticleTempObj = Instantiate(LandingParticles);
			landingParticleTempObj.SetActive(false);
			LandingParticlesPool.Add(landingParticleTempObj);

			GameObject wooshParticleTempObj = Instantiate(WooshParticles);
			wooshParticleTempObj.SetActive(false);
			WooshParticlesPool.Add(wooshParticleTempObj);

			GameObject backwardsWooshParticleTempObj = Instantiate(BackwardsWooshParticles);
			backwardsWooshParticleTempObj.SetActive(false);
			BackwardsWooshParticlesPool.Add(backwardsWooshParticleTempObj);
		}

		// The subscription comes after the pools are filled, so a request never meets an empty
		// list.
		EventHandler.OnTriggerParticleSpawn += SpawnParticleEffect;	
	}

	private void OnDisable(){
		EventHandler.OnTriggerParticleSpawn -= SpawnParticleEffect;
	}


	private void SpawnParticleEffect(Enums.AnimationTriggers triggerName, Enums.MovementDestinations destination){
		GameObject tempParticleObj;
		switch(triggerName){

			case Enums.AnimationTriggers.ninja_dash:
				for(int i = 0; i < pooledAmount; i++){
					if(!DashParticlesPool[i].activeInHierarchy){
						tempParticleObj = DashParticlesPool[i];

						// The dash copies the ninja's facing: the sign of the x scale is made
						// negative when the ninja's x scale is negative and positive otherwise,
						// keeping its size.
						particleOrientation = tempParticleObj.transform.localScale;
						if(Ninja.transform.localScale.x < 0){
							if(particleOrientation.x > 0){
								particleOrientation.x *=-1f;
							}
							tempParticleObj.transform.localScale = particleOrientation;
						}else{
							if(particleOrientation.x < 0){
								particleOrientation.x *=-1f;
							}
							tempParticleObj.transform.localScale = particleOrientation;
						}
						SetParticleToPosition(destination, tempParticleObj);
						// Returns after one dash object is placed; if every dash object is active,
						// nothing is shown.
						return;
					}
				}
				break;

			case Enums.AnimationTriggers.ninja_smoke:
				for(int i = 0; i < pooledAmount; i++){
					if(!TeleportParticlesPool[i].activeInHierarchy){
						tempParticleObj = TeleportParticlesPool[i];
						SetParticleToPosition(destination, tempParticleObj);
						// break leaves only this loop, so the loop below still places a woosh at
						// the same destination.
						break;
					}
				}
				for(int i = 0; i < pooledAmount; i++){
					if(!WooshParticlesPool[i].activeInHierarchy){
						tempParticleObj = WooshParticlesPool[i];
						SetParticleToPosition(destination, tempParticleObj);
						return;
					}
				}
				break;

			case Enums.AnimationTriggers.ninja_land_particle:
				for(int i = 0; i < pooledAmount; i++){
					if(!TeleportParticlesPool[i].activeInHierarchy){
						tempParticleObj = TeleportParticlesPool[i];

						// The destination passed in is ignored here and taken from the ninja's x:
						// FloorToInt(-0.3) is -1, giving left; FloorToInt(0.7) is 0, giving
						// middle; FloorToInt(1.2) is 1, giving right.
						currentNinjaPosition = Mathf.FloorToInt(Ninja.transform.position.x);

						if(currentNinjaPosition < 0){
							destination = Enums.MovementDestinations.left;
						}else if(currentNinjaPosition > 0){
							destination = Enums.MovementDestinations.right;
						}else{
							destination = Enums.MovementDestinations.middle;
						}

						SetParticleToPosition(destination, tempParticleObj);
						break;
					}
				}
				for(int i = 0; i < pooledAmount; i++){
					if(!BackwardsWooshParticlesPool[i].activeInHierarchy){
						tempParticleObj = BackwardsWooshParticlesPool[i];

						currentNinjaPosition = Mathf.FloorToInt(Ninja.transform.position.x);

						if(currentNinjaPosition < 0){
							destination = Enums.MovementDestinations.left;
						}else if(currentNinjaPosition > 0){
							destination = Enums.MovementDestinations.right;
						}else{
							// Unlike the teleport effect above, the backwards woosh uses the top
							// middle target when the ninja is centred.
							destination = Enums.MovementDestinations.topmiddle;
						}

						SetParticleToPosition(destination, tempParticleObj);
						return;
					}
				}
				break;
		}
	}

	private void SetParticleToPosition(Enums.MovementDestinations destination, GameObject particleEffect){
		// A destination without a case leaves the object where it was, but it is still activated.
		switch(destination){

			case Enums.MovementDestinations.left:
				particleEffect.transform.position = LeftMovementTarget.position;
				break;

			case Enums.MovementDestinations.middle:
				particleEffect.transform.position = MiddleMovementTarget.position;
				break;

			case Enums.MovementDestinations.right:
				particleEffect.transform.position = RightMovementTarget.position;
				break;

			case Enums.MovementDestinations.boss:
				particleEffect.transform.position = BossPlattformMovementTarget.position;
				break;

			case Enums.MovementDestinations.topleft:
				particleEffect.transform.position = LeftTopMovementTarget.position;
				break;

			case Enums.MovementDestinations.topright:
				particleEffect.transform.position = RightTopMovementTarget.position;
				break;

			case Enums.MovementDestinations.topmiddle:
				particleEffect.transform.position = MiddleTopMovementTarget.position;
				break;
		}
		// Activation is what marks the object as taken for the pool searches.
		particleEffect.SetActive(true);		
	}
}
