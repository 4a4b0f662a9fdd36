/*
 * Timeline clip asset whose playables each carry the flipX and flipY values set on its template
 * behaviour.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;

[Serializable]
public class SpineSkeletonFlipClip : PlayableAsset, ITimelineClipAsset {
	public SpineSkeletonFlipBehaviour template = new SpineSkeletonFlipBehaviour();

	/// <summary>
	/// No clip capabilities are declared, so Timeline offers no blending, looping, extrapolation or
	/// speed change for these clips.
	/// </summary>
	public ClipCaps clipCaps { get { return ClipCaps.None; } }
	public override Playable CreatePlayable (PlayableGraph graph, GameObject owner) {
		return ScriptPlayable<SpineSkeletonFlipBehaviour>.Create(graph, template);
	}
}
