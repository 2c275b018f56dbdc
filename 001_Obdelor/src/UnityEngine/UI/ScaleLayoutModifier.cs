/*
 * Scales each item uniformly on x and y by the curve value at its scroll rate, keeping z at 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	[AddComponentMenu("Layout/Effects/Scale Layout Modifier")]
	[ExecuteInEditMode]
	public class ScaleLayoutModifier : DampHorizontalOrVerticalLayoutModifier
	{
		[SerializeField]
		private AnimationCurve m_ScaleCurve;

		protected override void LayoutItem(LayoutItemData item, float rate)
		{
			// The rate is not clamped here, so items outside the view can sample the curve below 0
			// or above 1.
			float curve = Misc.EvaluateEx(m_ScaleCurve, rate, false);
			item.target_scale = new Vector3(curve, curve, 1);
		}
	}
}
