using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// 列表子项飞入/飞出动画: 子项依次从右边滑入并淡入, 或向左滑出并淡出 (List.enable_fly_anim)
	/// </summary>
	public class ListSlideAnim : UIBehaviour
	{
		public float item_time = 0.3f;     // 每个子项的动画时间
		public float item_delay = 0.05f;   // 相邻子项的间隔
		public float distance = 200f;      // 滑动距离

		class Item
		{
			public RectTransform rt;
			public Vector2 pos;
			public CanvasGroup group;
		}

		List<Item> _items = new List<Item>();
		bool _fly_in;
		bool _destroy_on_end;
		float _time_start;

		void Collect()
		{
			_items.Clear();
			var t = transform;
			for (int i = 0; i < t.childCount; ++i)
			{
				var rt = t.GetChild(i) as RectTransform;
				if (rt == null || !rt.gameObject.activeSelf)
					continue;
				_items.Add(new Item { rt = rt, pos = rt.anchoredPosition, group = rt.gameObject.GetOrCreateComponent<CanvasGroup>() });
			}
		}

		/// <summary>
		/// 飞出; destroy_on_end: 结束时销毁自己的 GameObject (复制出来的列表)
		/// </summary>
		public void StartFlyOut(bool destroy_on_end)
		{
			Collect();
			_fly_in = false;
			_destroy_on_end = destroy_on_end;
			_time_start = Time.unscaledTime;
			enabled = true;
			Apply(0);
		}

		/// <summary>
		/// 等 wait_time 秒后飞入
		/// </summary>
		public void StartFlyIn(float wait_time)
		{
			Collect();
			_fly_in = true;
			_destroy_on_end = false;
			_time_start = Time.unscaledTime + wait_time;
			enabled = true;
			Apply(0);
		}

		/// <summary>
		/// 全部子项结束所需时间
		/// </summary>
		public float duration
		{
			get { return item_time + item_delay * Mathf.Max(0, _items.Count - 1); }
		}

		// 按已过时间 t 摆放每个子项, 返回是否全部结束
		bool Apply(float t)
		{
			bool done = true;
			for (int i = 0; i < _items.Count; ++i)
			{
				var item = _items[i];
				if (item.rt == null)
					continue;
				float r = item_time > 0 ? Mathf.Clamp01((t - item_delay * i) / item_time) : 1f;
				if (r < 1)
					done = false;
				float k = _fly_in ? 1 - r : r;  // 0: 原位, 1: 离开
				float dx = _fly_in ? distance * k : -distance * k;
				item.rt.anchoredPosition = item.pos + new Vector2(dx, 0);
				item.group.alpha = 1 - k;
			}
			return done;
		}

		protected override void Update()
		{
			float t = Time.unscaledTime - _time_start;
			if (t < 0)
				return;
			if (!Apply(t))
				return;

			enabled = false;
			if (_destroy_on_end)
				Misc.Destroy(gameObject);
		}
	}
}
