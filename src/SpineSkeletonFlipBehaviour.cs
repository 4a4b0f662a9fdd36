using System;
using UnityEngine.Playables;

[Serializable]
// A behaviour that is attached to a playable
public class SpineSkeletonFlipBehaviour : PlayableBehaviour
{
	/// <summary>
	/// Flip flags for each clip. The clip's template is cloned into each playable.
	/// </summary>
	public bool flipX;
	public bool flipY;
}
