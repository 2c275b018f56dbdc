/*
 * Animates the children of a horizontal or vertical layout toward their slots instead of snapping
 * them there. PrepLayout matches m_ItemList to the current layout children, and the
 * SetChildAlongAxis overrides store each child's inset and size in its record without moving
 * anything. PostLayout turns those values into targets and lets every enabled ILayoutModifier edit
 * them. It then either snaps the items or sets m_IsRuning, so LateUpdate SmoothDamps them each
 * frame. Hidden items wait in m_DeadList, left out of the layout, until their hide animation
 * settles; they are then deactivated or destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public abstract class DampHorizontalOrVerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
	{
		[Serializable]
		public struct ShowHideEffectData
		{
			public bool enabled;
			public Vector2 offset;
			public Vector2 scale;
		}

		/// <summary>
		/// Per-child record. layout_pos is the position before modifiers run, and
		/// speed_pos/speed_scale keep SmoothDamp's velocity between frames.
		/// </summary>
		private class LayoutItemDataEx : LayoutItemData
		{
			public int index;
			public RectTransform rect;
			public Vector2 layout_inset;
			public Vector2 layout_size;
			public Vector2 layout_pos;
			public Vector2 speed_pos;
			public Vector3 speed_scale;
			public bool is_new;
			public bool need_destroy;
		}

		/// <summary>
		/// Set by PostLayout when items must animate, and cleared by LateUpdate once nothing moved
		/// in a frame.
		/// </summary>
		private bool m_IsRuning = false;
		/// <summary>
		/// Makes the first PostLayout after enabling snap items into place rather than animate
		/// them.
		/// </summary>
		private bool m_InitEnable = false;
		[SerializeField]
		private ShowHideEffectData m_ShowEffectData = default;
		[SerializeField]
		private ShowHideEffectData m_HideEffectData = default;
		[SerializeField]
		private float m_Elasticity = 0.1f;
		private List<LayoutItemData> m_ItemList = new List<LayoutItemData>();
		/// <summary>
		/// Items being hidden: still animating, but out of the layout.
		/// </summary>
		private List<LayoutItemData> m_DeadList = new List<LayoutItemData>();
		[SerializeField]
		private UnityEvent m_onStop = new UnityEvent();

		public float elasticity { get { return m_Elasticity; } set { m_Elasticity = value; } }
		public UnityEvent onStop { get { return m_onStop; } set { m_onStop = value; } }

		protected override void OnEnable()
		{
			m_InitEnable = true;
			base.OnEnable();
		}

		/// <summary>
		/// Cancels a pending hide. The child is not in m_ItemList, so the next PrepLayout creates
		/// it as a new item and the show effect plays again.
		/// </summary>
		public void ShowItem(GameObject item_go)
		{
			RectTransform rt = item_go.GetComponent<RectTransform>();
			LayoutItemDataEx dead_item = FindItem(m_DeadList, rt);
			if (dead_item != null)
				m_DeadList.Remove(dead_item);
			item_go.SetActive(true);
			this.SetDirty();
		}

		/// <summary>
		/// Three cases. An item already hiding only has its destroy flag updated. A laid-out item
		/// moves to the dead list and animates out. An unknown object is deactivated or destroyed
		/// at once.
		/// </summary>
		public void HideItem(GameObject item_go, bool destroy)
		{
			RectTransform rt = item_go.GetComponent<RectTransform>();
			LayoutItemDataEx dead_item = FindItem(m_DeadList, rt);
			if (dead_item != null)
			{
				dead_item.need_destroy = destroy;
				return;
			}
			LayoutItemDataEx alive_item = FindItem(m_ItemList, rt);
			if (alive_item != null)
			{
				m_ItemList.Remove(alive_item);
				m_DeadList.Add(alive_item);
				if (m_HideEffectData.enabled)
				{
					// The hide offset is added to the slot position, while the hide scale replaces
					// the target scale.
					alive_item.target_pos += m_HideEffectData.offset;
					alive_item.target_scale = m_HideEffectData.scale;
				}
				alive_item.need_destroy = destroy;
				this.SetDirty();
				return;
			}
			DeadItem(rt, destroy);
		}

		public void HideItem(GameObject item_go)
		{
			HideItem(item_go, false);
		}

		private void DeadItem(RectTransform rt, bool destroy)
		{
			if (!rt)
				return;
			if (destroy)
				Misc.Destroy(rt.gameObject);
			else
				rt.gameObject.SetActive(false);
		}
		
		private void LateUpdate()
		{
			if (!m_IsRuning)
				return;
			m_IsRuning = false;

			// Unscaled time keeps items animating while Time.timeScale is 0.
			float t = Time.unscaledDeltaTime;
			for (int i = 0; i < m_ItemList.Count; i++)
			{
				LayoutItemDataEx item = m_ItemList[i] as LayoutItemDataEx;
				if (UpdateItem(item, t))
					m_IsRuning = true;
			}
			for (int i = 0; i < m_DeadList.Count; i++)
			{
				LayoutItemDataEx item = m_DeadList[i] as LayoutItemDataEx;
				if (UpdateItem(item, t))
					m_IsRuning = true;
				else
				{
					// A dead item that has settled is finished and dropped; --i keeps the loop
					// from skipping the next entry.
					DeadItem(item.rect, item.need_destroy);
					m_DeadList.Remove(item);
					--i;
				}
			}
			// Fires only in the frame where every item has settled.
			if (!m_IsRuning)
			{
				m_onStop.Invoke();
			}
		}

		/// <summary>
		/// Returns true while the item still has to move. Position counts as settled within 1 unit
		/// (squared distance 1), and scale within a squared difference of 0.001. A missing rect
		/// returns false, so a dead item whose object is gone is dropped. Rotation is applied in
		/// one step.
		/// </summary>
		private bool UpdateItem(LayoutItemDataEx item, float deltaTime)
		{
			if (item.rect == null)
				return false;
			bool runing = false;
			Vector2 cur_pos = item.rect.anchoredPosition;
			Vector2 diff_pos = cur_pos - item.target_pos;
			if (diff_pos.sqrMagnitude > 1)
			{
				runing = true;
				cur_pos = Vector2.SmoothDamp(cur_pos, item.target_pos, ref item.speed_pos, m_Elasticity, Mathf.Infinity, deltaTime);
				item.rect.anchoredPosition = cur_pos;
			}
			Vector3 cur_scale = item.rect.localScale;
			if ((cur_scale - item.target_scale).sqrMagnitude > 0.001f)
			{
				runing = true;
				cur_scale = Vector3.SmoothDamp(cur_scale, item.target_scale, ref item.speed_scale, m_Elasticity, Mathf.Infinity, deltaTime);
				item.rect.localScale = cur_scale;
			}
			if (item.target_rotate != null)
			{
				item.rect.localRotation = item.target_rotate.Value;
				item.target_rotate = null;
			}
			return runing;
		}

		/// <summary>
		/// Gap between the item's unmodified layout position and where it is now; zero for hidden
		/// or unknown children.
		/// </summary>
		public Vector2 GetLayoutPosError(RectTransform rt)
		{
			LayoutItemDataEx item = FindItem(m_ItemList, rt);
			if (item != null)
				return item.layout_pos - rt.anchoredPosition;
			return Vector2.zero;
		}

		private static LayoutItemDataEx FindItem(List<LayoutItemData> list, RectTransform child)
		{
			for (int i = 0, c = list.Count; i < c; ++i)
			{
				var item = list[i] as LayoutItemDataEx;
				if (item.rect == child)
					return item;
			}
			return null;
		}

		private static int CompareItem(LayoutItemData item1, LayoutItemData item2)
		{
			LayoutItemDataEx a = item1 as LayoutItemDataEx;
			LayoutItemDataEx b = item2 as LayoutItemDataEx;
			return a.index - b.index;
		}

		private void DumpItems(string title)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("Dump Items, {0}, count:{1}\n", title, m_ItemList.Count);
			foreach (LayoutItemDataEx item in m_ItemList)
			{
				sb.AppendFormat("  index:{0}", item.index);
				sb.AppendFormat(", layout_inset:{0}, layout_size:{1}", item.layout_inset, item.layout_size);
				sb.AppendFormat(", cus_pos:{0}, target_pos:{1}", item.rect.anchoredPosition, item.target_pos);
				sb.AppendFormat(", cur_scale:{0}, target_scale:{1}\n", item.rect.localScale, item.target_scale);
			}
			Log.LogInfo(sb.ToString());
		}
		
		/// <summary>
		/// Removing children that are hiding lets the rest close up around them; this is done only
		/// on axis 0.
		/// </summary>
		protected override void OnPrepCalculateLayout(int axis)
		{
			if (axis == 0)
			{
				var childrenLayout = state.GetChildrenLayout();
				for (int i = 0; i < childrenLayout.Count; i++)
				{
					var child = childrenLayout[i];
					LayoutItemDataEx dead_item = FindItem(m_DeadList, child.rectTransform);
					if (dead_item != null)
					{
						childrenLayout.Remove(child);
						--i;
					}
				}
			}
		}

		/// <summary>
		/// Every item is first marked -1, then given its child index. Items still at -1 are
		/// removed, and the rest are sorted by index. Example: records [A,B,C] with children [A,C]
		/// give A=0, C=1, and B is removed.
		/// </summary>
		protected override void PrepLayout()
		{
			int i, c;
			LayoutItemDataEx item;

			for (i = 0, c = m_ItemList.Count; i < c; ++i)
			{
				item = m_ItemList[i] as LayoutItemDataEx;
				item.index = -1;
			}

			var childrenLayout = state.GetChildrenLayout();
			for (int index = 0, count = childrenLayout.Count; index < count; ++index)
			{
				var child = childrenLayout[index];
				item = FindItem(m_ItemList, child.rectTransform);
				if (item == null)
				{
					item = new LayoutItemDataEx();
					item.rect = child.rectTransform;
					item.is_new = true;
					m_ItemList.Add(item);

					// A child that reappears without ShowItem leaves the dead list, so it is not
					// deactivated later.
					LayoutItemDataEx dead_item = FindItem(m_DeadList, child.rectTransform);
					if (dead_item != null)
					{
						m_DeadList.Remove(dead_item);
					}
				}
				item.layout_inset = ugui_ext.GetInset(child.rectTransform);
				item.layout_size = ugui_ext.GetSize(child.rectTransform);
				item.index = index;
			}
			for (int i2 = 0; i2 < m_ItemList.Count; i2++)
			{
				LayoutItemDataEx item2 = m_ItemList[i2] as LayoutItemDataEx;
				if (item2.index == -1)
				{
					m_ItemList.Remove(item2);
					i2--;
				}
			}
			m_ItemList.Sort(CompareItem);
		}

		protected override void PostLayout()
		{
			int i, c;
			LayoutItemDataEx item;

			for (i = 0, c = m_ItemList.Count; i < c; ++i)
			{
				item = m_ItemList[i] as LayoutItemDataEx;
				// Targets are reset on every pass so modifiers start from the plain layout;
				// layout_pos keeps that value.
				item.target_pos = item.layout_pos = ugui_ext.GetPosByInset(item.rect, item.layout_inset);
				item.target_scale = Vector3.one;
				item.target_rotate = Quaternion.identity;
				if (item.is_new)
				{
					item.is_new = false;
					if (m_ShowEffectData.enabled)
					{
						// New items start at the show offset and scale, then animate into their
						// slot.
						item.rect.anchoredPosition = item.target_pos + m_ShowEffectData.offset;
						item.rect.localScale = m_ShowEffectData.scale;
					}
				}

				// Size is applied at once and is not animated.
				ugui_ext.SetSize(item.rect, item.layout_size);
			}

			var components = ComponentListPool.Get();
			GetComponents(typeof(ILayoutModifier), components);
			foreach (MonoBehaviour modifier in components)
			{
				if (modifier.enabled)
				{
					(modifier as ILayoutModifier).ModifyLayout(m_ItemList);
				}
			}
			ComponentListPool.Release(components);

			// Snaps when elasticity is 0 or less, when not playing, or on the first layout after
			// enable. Pending hides then finish at once.
			if (m_Elasticity <= 0 || !Application.isPlaying || m_InitEnable)
			{
				m_InitEnable = false;
				foreach (LayoutItemDataEx item2 in m_ItemList)
				{
					item2.rect.anchoredPosition = item2.target_pos;
					item2.rect.localScale = item2.target_scale;
					if (item2.target_rotate != null)
					{
						item2.rect.localRotation = item2.target_rotate.Value;
						item2.target_rotate = null;
					}
				}
				foreach (LayoutItemDataEx dead_item in m_DeadList)
					DeadItem(dead_item.rect, dead_item.need_destroy);
				m_DeadList.Clear();
			}
			else
			{
				m_IsRuning = true;
			}
		}

		protected override void SetChildAlongAxis(int index, RectTransform rect, int axis, float pos, float size)
		{
			// Indexing by child index relies on PrepLayout having sorted m_ItemList in child
			// order.
			LayoutItemDataEx item = m_ItemList[index] as LayoutItemDataEx;
			item.layout_inset[axis] = pos;
			item.layout_size[axis] = size;
		}

		protected override void SetChildAlongAxis_SizeOnly(int index, RectTransform rect, int axis, float size)
		{
			LayoutItemDataEx item = m_ItemList[index] as LayoutItemDataEx;
			item.layout_size[axis] = size;
		}

		/// <summary>
		/// Reruns the modifiers on the current layout; does nothing while the layout is dirty.
		/// </summary>
		public void ReApplyModifier()
		{
			if (state.IsLayoutDirty)
				return;
			PostLayout();
		}
	}
}
