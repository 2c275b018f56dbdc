/*
 * Holds a plain snapshot of a Unity AnimationState's playback settings. CopyFrom captures a state,
 * and CopyTo writes the snapshot back to the same state or another one; both copy the same ten
 * fields.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
namespace obj
{
	internal class AnimationStateInfo
	{
		public string name;
		public WrapMode wrapMode;
		public bool enabled;
		public float weight;
		public int layer;
		public float time;
		public float normalizedSpeed;
		public float speed;
		public float normalizedTime;
		public float length;
		public AnimationBlendMode blendMode;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyFrom(AnimationState state)
		{
			blendMode = state.blendMode;
			enabled = state.enabled;
			layer = state.layer;
			name = state.name;
			speed = state.speed;
			time = state.time;
			normalizedSpeed = state.normalizedSpeed;
			normalizedTime = state.normalizedTime;
			weight = state.weight;
			wrapMode = state.wrapMode;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(AnimationState state)
		{
			state.blendMode = blendMode;
			state.enabled = enabled;
			state.layer = layer;
			state.name = name;
			state.speed = speed;
			// Time is written before normalizedTime, so in Unity the later normalizedTime
			// assignment decides the final playback position. Likewise normalizedSpeed, set after
			// speed, decides the final speed.
			state.time = time;
			state.normalizedSpeed = normalizedSpeed;
			state.normalizedTime = normalizedTime;
			state.weight = weight;
			state.wrapMode = wrapMode;
		}
	}
}
