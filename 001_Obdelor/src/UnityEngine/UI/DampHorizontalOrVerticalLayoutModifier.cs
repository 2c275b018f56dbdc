/*
 * Abstract base for modifiers that reshape a damped layout based on where each item sits inside a
 * ScrollRect's viewport. ModifyLayout first measures the viewport in this rect's local space. It
 * then turns each item's target position into a rate: 0 at the start edge, 1 at the end edge. Each
 * item and its rate are passed to the subclass's LayoutItem. While enabled, every scroll event
 * calls ReApplyModifier on the layout group so the rates follow the scrolling.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	[ExecuteInEditMode]
	[RequireComponent(typeof(RectTransform), typeof(DampHorizontalOrVerticalLayoutGroup))]
	public abstract class DampHorizontalOrVerticalLayoutModifier : UIBehaviour, ILayoutModifier
	{
		[SerializeField]
		protected ScrollRect m_ScrollRect;

		protected bool _is_horz;
		protected RectTransform _self_t;
		protected RectTransform _view_t;
		protected Bounds _view_b;
		protected float _a;
		protected float _b;
		/// <summary>
		/// Always the positive length of the viewport along the layout axis.
		/// </summary>
		protected float _range;
		protected Vector3 _pos_a;
		protected Vector3 _pos_b;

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
			if (m_ScrollRect != null)
			{
				m_ScrollRect.onValueChanged.AddListener(OnScroll);
			}
			layoutGroup.SetDirty();
		}

		protected override void OnDisable()
		{
			layoutGroup.SetDirty();
			if (m_ScrollRect != null)
			{
				m_ScrollRect.onValueChanged.RemoveListener(OnScroll);
			}
			base.OnDisable();
		}

		private void OnScroll(Vector2 value)
		{
			layoutGroup.ReApplyModifier();
		}

		private void CalculateParams()
		{
			_is_horz = layoutGroup.IsHorz;
			_self_t = transform as RectTransform;
			_view_t = m_ScrollRect.viewRect;
			_view_b = ugui_ext.CalculateRelativeRectTransformBounds(_self_t, _view_t);

			if (_is_horz)
			{
				_a = _view_b.min.x;
				_b = _view_b.max.x;
				_range = _b - _a;
				float area_center_y = _view_b.center.y;
				_pos_a.Set(_a, area_center_y, 0);
				_pos_b.Set(_b, area_center_y, 0);
			}
			else
			{
				// For vertical layouts the start edge is the top (max y), so rates grow downward
				// even though y decreases.
				_a = _view_b.max.y;
				_b = _view_b.min.y;
				_range = _a - _b;
				float area_center_x = _view_b.center.x;
				_pos_a.Set(area_center_x, _a, 0);
				_pos_b.Set(area_center_x, _b, 0);
			}
		}

		/// <summary>
		/// Example: with _a = -100 and _range = 200, an item at x = 50 gives a rate of 0.75. Items
		/// outside the view give rates below 0 or above 1.
		/// </summary>
		private float CalculateRate(Vector3 pos)
		{
			if (_is_horz)
				return (pos.x - _a) / _range;
			else
				return (_a - pos.y) / _range;
		}

		public void ModifyLayout(List<LayoutItemData> list)
		{
			if (m_ScrollRect == null)
				return;
			if (list.Count == 0)
				return;
			CalculateParams();
			// A zero or negative range would make CalculateRate divide by zero or flip the
			// direction, so the pass is skipped.
			if (_range <= 0)
				return;
			// PrepLayout runs after CalculateParams, so subclasses can read _self_t, _pos_a and
			// _pos_b. Returning false skips every item.
			if (!PrepLayout())
				return;

			for (int i = 0; i < list.Count; i++)
			{
				LayoutItemData item = list[i];
				Vector2 pos = item.target_pos;
				float rate = CalculateRate(pos);
				LayoutItem(item, rate);
			}
		}

		protected virtual bool PrepLayout()
		{
			return true;
		}

		protected abstract void LayoutItem(LayoutItemData item, float rate);
	}
}
