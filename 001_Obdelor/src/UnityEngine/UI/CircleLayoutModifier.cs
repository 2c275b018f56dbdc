/*
 * Bends the items of a damped layout onto a circular arc around the m_Center transform. The base
 * class gives each item a rate along the scroll view, and this class maps that rate to an angle.
 * The arc runs from the angle of the view's start edge to the angle of its end edge. Optionally
 * each item is also turned to face the centre.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	[ExecuteInEditMode]
	[AddComponentMenu("Layout/Effects/Circle Layout Modifier")]
	public class CircleLayoutModifier : DampHorizontalOrVerticalLayoutModifier
	{
		[SerializeField]
		private bool m_ControlHorz = true;
		[SerializeField]
		private bool m_ControlVert = true;
		[SerializeField]
		private Transform m_Center;
		[SerializeField]
		private bool m_LookAtCenter = false;

		private Vector3 _center;
		private float _angle1;
		private float _angle2;
		private float _radius;

		private void CalculateParams()
		{
			// Converts the centre into this rect's local space, so it can be compared with _pos_a,
			// _pos_b and the item positions.
			_center = _self_t.worldToLocalMatrix.MultiplyPoint3x4(m_Center.position);

			Vector3 d1 = _pos_a - _center;
			_angle1 = Mathf.Atan2(d1.y, d1.x);
			Vector3 d2 = _pos_b - _center;
			_angle2 = Mathf.Atan2(d2.y, d2.x);
			// When the centre lies to the right, the top and bottom edge angles wrap past ±π. For
			// example, 2.8 and -2.8 become 2.8 and 3.48, so the sweep passes through π and stays
			// on the left side instead of crossing zero.
			if (!_is_horz && _center.x > 0 && _angle2 < _angle1)
				_angle2 += Mathf.PI * 2;

			// The radius is the centre's distance from the rect's middle line across the layout
			// axis, so the arc passes through that line.
			Vector3 ctn = _self_t.rect.center;
			if (_is_horz)
				_radius = Mathf.Abs(ctn.y - _center.y);
			else
				_radius = Mathf.Abs(ctn.x - _center.x);
		}

		protected override bool PrepLayout()
		{
			if (m_Center == null)
				return false;
			CalculateParams();
			return true;
		}

		protected override void LayoutItem(LayoutItemData item, float rate)
		{
			// Items beyond the view keep following the arc for up to one view length past either
			// end, then stop there.
			rate = Mathf.Clamp(rate, -1, 2);
			float angle = _angle1 + (_angle2 - _angle1) * rate;
			if (m_ControlHorz)
				item.target_pos.x = Mathf.Cos(angle) * _radius + _center.x;
			if (m_ControlVert)
				item.target_pos.y = Mathf.Sin(angle) * _radius + _center.y;

			if (m_LookAtCenter)
			{
				// Rotating about Z by this angle points each item's local X axis at the centre.
				Vector2 d = (Vector2)_center - item.target_pos;
				angle = Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg;
				item.target_rotate = Quaternion.AngleAxis(angle, Vector3.forward);
			}
		}
	}
}
