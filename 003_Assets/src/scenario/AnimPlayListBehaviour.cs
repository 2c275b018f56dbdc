/*
 * Collects each instance whose OnPlay has run into a shared static list, so RestoreAllAnimations
 * can stop all their animations together and then empty the list.
 */
using System.Collections.Generic;
using UnityEngine;
namespace scenario
{
	public class AnimPlayListBehaviour : MonoBehaviour
	{
		private static List<AnimPlayListBehaviour> s_global_list = new List<AnimPlayListBehaviour>();
		private bool _in_global_list;
		private void AddToGlobalList()
		{
			// The flag keeps an instance from being listed twice between restores.
			bool flag = !this._in_global_list;
			if (flag)
			{
				this._in_global_list = true;
				AnimPlayListBehaviour.s_global_list.Add(this);
			}
		}
		public void Reset()
		{
			Animation animation = base.animation;
			bool flag = animation != null;
			if (flag)
			{
				AnimUtils.StopAnim(animation, 0f);
			}
		}
		public static void RestoreAllAnimations()
		{
			foreach (AnimPlayListBehaviour current in AnimPlayListBehaviour.s_global_list)
			{
				// Destroyed components compare equal to null in Unity, so they are skipped.
				bool flag = current != null;
				if (flag)
				{
					current._in_global_list = false;
					current.Reset();
				}
			}
			AnimPlayListBehaviour.s_global_list.Clear();
		}
		public void OnPlay()
		{
			this.AddToGlobalList();
		}
	}
}
