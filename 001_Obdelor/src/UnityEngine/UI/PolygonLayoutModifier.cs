/*
 * Places the items evenly around a fixed-radius circle centred on this rect, so n items form the
 * corners of a regular n-sided polygon. Their previous positions are discarded, and there is no
 * link to scrolling.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[AddComponentMenu("Layout/Effects/Polygon Layout Modifier"), ExecuteInEditMode, RequireComponent(typeof(RectTransform), typeof(DampHorizontalOrVerticalLayoutGroup))]
	public class PolygonLayoutModifier : UIBehaviour, ILayoutModifier
	{
		[SerializeField]
		private float m_Start = 90;
		[SerializeField]
		private float m_Radius = 100;
		[SerializeField]
		private bool m_Clockwise = false;

		private DampHorizontalOrVerticalLayoutGroup m_LayoutGroup;

		protected DampHorizontalOrVerticalLayoutGroup layoutGroup
		{
			get
			{
				if (m_LayoutGroup == null)
					m_LayoutGroup = GetComponent<DampHorizontalOrVerticalLayoutGroup>();
				return m_LayoutGroup;
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			layoutGroup.SetDirty();
		}

		protected override void OnDisable()
		{
			layoutGroup.SetDirty();
			base.OnDisable();
		}

		public void ModifyLayout(List<LayoutItemData> list)
		{
			int count = list.Count;
			if (count == 0)
				return;
			RectTransform rectTrans = GetComponent<RectTransform>();
			Vector2 rect_center = rectTrans.rect.center;
			// m_Start is in degrees, and 0 points along +x. The default of 90 puts the first item
			// directly above the centre.
			float angle = Mathf.Deg2Rad * m_Start;
			// Example: with 4 items the step is π/2, giving angles of 90°, 180°, 270° and 360°.
			// Clockwise negates the step.
			float offset = Mathf.PI * 2 / count;
			if (m_Clockwise)
			{
				offset = -offset;
			}
			for (int i = 0; i < list.Count; ++i)
			{
				float tx = Mathf.Cos(angle) * m_Radius;
				float ty = Mathf.Sin(angle) * m_Radius;
				// Only the position is written here. Scale and rotation are left as they are.
				list[i].target_pos = rect_center + new Vector2(tx, ty);
				angle += offset;
			}
		}
	}
}
