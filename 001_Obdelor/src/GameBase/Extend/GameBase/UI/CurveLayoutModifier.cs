/*
 * Curves a layout off its main axis and scales its items: each item's cross-axis target position
 * and uniform scale are taken from two curves, sampled at the rate the base modifier passes in.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	[AddComponentMenu("Layout/Effects/Curve Layout Modifier")]
	[ExecuteInEditMode]
	public class CurveLayoutModifier : DampHorizontalOrVerticalLayoutModifier
	{
		[SerializeField]
		private float m_PosAmount;
		[SerializeField]
		private AnimationCurve m_PosCurve;
		[SerializeField]
		private float m_ScaleAmount;
		[SerializeField]
		private AnimationCurve m_ScaleCurve;

		protected override void LayoutItem(LayoutItemData item, float rate)
		{
			if(m_PosAmount != 0)
			{
				float curve = Misc.EvaluateEx(m_PosCurve, rate, true);
				// For a horizontal layout this picks y (index 1). The curve value replaces the
				// laid-out coordinate rather than adding to it.
				int d = _is_horz ? 1 : 0;
				item.target_pos[d] = curve * m_PosAmount;
			}

			if(m_ScaleAmount > 0)
			{
				float curve = Misc.EvaluateEx(m_ScaleCurve, rate, false);
				item.target_scale = Vector3.one * (1 + curve * m_ScaleAmount);
			}
		}
	}
}
