/*
 * Scrolls a background texture upward one step per movement-target elevation, easing the offset
 * toward the accumulated target each physics step.
 */
using UnityEngine;

public class Paralax : MonoBehaviour 
{
	private Material _material;

	public float dampTime = 0.15f;
	public float offset = 0.2f;
	public float speed = 2.5f;
	private float scrollTarget = 0.0f;

	private Vector2 targetVector = Vector2.zero;
	private Vector2 velocity = Vector2.zero;

	void OnEnable()
	{
		EventHandler.OnElevateMovementTargets += ScrollBackground;
		
		// Offset restarts at zero on every enable.
		_material = GetComponent<MeshRenderer>().material;
		_material.mainTextureOffset = Vector2.zero;
	}

	void OnDisable()
	{
		EventHandler.OnElevateMovementTargets -= ScrollBackground;
	}
	
	void FixedUpdate() 
	{
		_material.mainTextureOffset = Vector2.SmoothDamp(	_material.mainTextureOffset,
															targetVector,
															ref velocity,
															dampTime,
															speed,
															Time.deltaTime);
	}


	void ScrollBackground()
	{
		// Targets accumulate, e.g. three elevations with offset 0.2 give a vertical target of 0.6.
		scrollTarget = scrollTarget + offset;
		targetVector = new Vector2(0, scrollTarget);
	}
}
