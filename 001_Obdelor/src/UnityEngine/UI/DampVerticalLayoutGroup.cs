/*
 * Damped layout group whose false IsHorz makes modifiers measure item rates from top to bottom.
 */
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[ExecuteInEditMode]
	[AddComponentMenu("Layout/extend/Damp Vertical Layout Group")]
	public class DampVerticalLayoutGroup : DampHorizontalOrVerticalLayoutGroup
	{
		public override bool IsHorz { get { return false; } }
	}
}
