/*
 * Implements a UI list component that builds child items from its first child, which serves as a
 * hidden template. A static list keeps one child per data entry. A dynamic list creates only the
 * items that overlap the scroll view and uses layout padding to stand in for the rest. UpdateItems
 * must be called first: it installs the update handler that AppendItem, AppendItems,
 * RemoveItem(object) and RepaintItems reuse. Items come from, and go back to, the shared static
 * item_cache. When the template's Toggle has a group, static lists track selection through the
 * ToggleGroup, while dynamic lists keep selected data in their own list because their items are
 * recycled.
 */
namespace UnityEngine.UI
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.EventSystems;

	/// <summary>
	/// 列表，可以生成动态的子对象.
	/// </summary>
	[AddComponentMenu("UI/Extend/List")]
	public class List : UIBehaviour
	{
        /// <summary>
        /// 是否动态
        /// </summary>
        [SerializeField]
		private bool m_IsDynamic = false;
		/// <summary>
		/// Read here only in AllocItem's error log when a cloned item lacks its Toggle.
		/// </summary>
		[HideInInspector]
		public string item_proto_id; // 存储 item 资源的 路径 ID. 用于动态加载资源.
		[HideInInspector]
		public string list_uni_id; // 存储 list 唯一的 ID.

		// 退出列表时的飞出特效
		public static bool enable_fly_anim = false;

        // item 缓存
        public static IItemCache item_cache = null;

        /// <summary>
        /// Set once by CheckInit. After that, isDynamic can no longer change and _item0 and the
        /// other cached fields are valid.
        /// </summary>
        bool _has_init = false;
		/// <summary>
		/// Child 0 of this transform, kept inactive and never counted as an item, so item index n
		/// is child index n + 1.
		/// </summary>
		GameObject _item0; // 用于克隆的 item gameobject
		/// <summary>
		/// Only grows. Each allocated item is named the template name plus a space plus this
		/// counter.
		/// </summary>
		int _alloc_count = 0; // 分配次数. 用于命名分配的子项
		/// <summary>
		/// Filled lazily by GetItemDefaultSize and cleared again by CheckInit.
		/// </summary>
		Vector2? _size0; // item0 的大小

		/// <summary>
		/// True only when the template has a Toggle that belongs to a ToggleGroup. Every selection
		/// API throws without it.
		/// </summary>
		bool _has_toggle = false;
		ToggleGroup _group = null;
		ScrollRect _sr = null;

		/// <summary>
		/// 更新子项的处理器
		/// </summary>
		global::Action<GameObject, object> _update_handler = null;

		/// <summary>
		/// Last data_type passed to UpdateItems. When enable_fly_anim is set, a different value
		/// makes UpdateItems play the fly-out and fly-in animation.
		/// </summary>
		int _data_type = 0;

		[System.NonSerialized]
		public bool is_clone = false; // 是否是复制一个列表用于播放退出动画

		[System.NonSerialized]
		public bool selectDefault = true;

		/// <summary>
		/// One-time lazy setup, called at the start of most public methods. The list must already
		/// have at least one child to act as the template. The template's toggle selection is
		/// cleared so cloned items do not start selected. Dynamic setup runs last because it reads
		/// _has_toggle and _group.
		/// </summary>
		void CheckInit()
		{
			if (_has_init)
				return;
			_has_init = true;

			_item0 = transform.GetChild(0).gameObject;
			_item0.SetActive(false);

			_alloc_count = 0;
			_size0 = null;

			_has_toggle = false;
			_group = null;
			var toggle = _item0.GetComponent<Toggle>();
			if (toggle != null)
			{
				toggle.ClearSelection();
				if (toggle.group != null)
				{
					_has_toggle = true;
					_group = toggle.group;
				}
			}

			// Found for static lists as well; the MoveTo methods and IsDataVisible use it.
			_sr = GetComponentInParent<ScrollRect>();

			if (m_IsDynamic)
				_DynInit();
		}

		/// <summary>
		/// Shows the template briefly so its layout can be rebuilt and measured, then hides it
		/// again. The size is cached after the first call. CheckInit must have run, and the
		/// template needs a UIState component.
		/// </summary>
		public Vector2 GetItemDefaultSize()
		{
			if (_size0 == null)
			{
				_item0.SetActive(true);
                _item0.GetComponent<UIState>().RebuildSelfLayout(true);
				_size0 = (_item0.transform as RectTransform).rect.size;
				_item0.SetActive(false);
			}
			return _size0.Value;
		}

		/// <summary>
		/// Takes an object from item_cache, which must be assigned before any list allocates. It
		/// resets the toggle, puts it back in the group, names it, and parents it under the list
		/// without keeping its world position. SetParent places it after the existing children.
		/// </summary>
		GameObject AllocItem()
		{
            var state = item_cache.Alloc(this, _item0);
            if (state.keepSide == KeepSide.FreePos)
                state.keepSide = KeepSide.None;
            if (_has_toggle)
			{
                var toggle = state.GetComponent<Toggle>();
				if (toggle != null)
				{
					toggle.isOn = false;
					toggle.group = _group;
				}
				else
				{
					global::Log.LogError("AllocItem, 在 item 上找不到 toggle! proto_id:{0}", item_proto_id);
				}
			}
			var go = state.gameObject;
			go.name = _item0.name + " " + _alloc_count++;
			go.transform.SetParent(transform, false);
			go.SetActive(true);
			return go;
		}

        /// <summary>
        /// Clears the toggle's group and state before returning the object to the cache.
        /// _RemoveAll's loop only ends if Free takes the object out of this transform.
        /// </summary>
        void DestroyItem(GameObject go)
        {
            if (_has_toggle)
            {
                var toggle = go.GetComponent<Toggle>();
                toggle.group = null;
                toggle.isOn = false;
            }
            item_cache.Free(this, go);
        }

		#region IsDynamic

		/// <summary>
		/// Throws unless the list's mode equals is_dynamic: dynamic-only APIs pass true,
		/// static-only ones pass false. It reads m_IsDynamic directly and does not run CheckInit.
		/// </summary>
		void ValidateDynamic(bool is_dynamic)
		{
			if (m_IsDynamic && !is_dynamic)
				throw new System.Exception("不能设置为动态列表");
			if (!m_IsDynamic)
			{
				if (is_dynamic)
					throw new System.Exception("需要设置为动态列表");
			}
		}

		void ValidateHasToggle()
		{
			if (!_has_toggle)
				throw new System.Exception("需要在 item 中添加 Toggle 组件");
		}

		/// <summary>
		/// 是否动态
		/// </summary>
		/// <value><c>true</c> if is dynamic; otherwise, <c>false</c>.</value>
		public bool isDynamic
		{ // m_IsDynamic 必须在初始化之前设置
			get { return m_IsDynamic; }
			set {
				// Rejected once CheckInit has run, because the dynamic state (data lists, scroll
				// listener, padding snapshot) is only set up during init.
				if (_has_init)
					throw new System.Exception("List 已经初始化, 不能改变是否动态!");
				m_IsDynamic = value;
			}
		}

		#endregion IsDynamic
		
		#region Update

		/// <summary>
		/// AppendItem, AppendItems and RemoveItem(object) draw new items through _update_handler,
		/// so UpdateItems must have installed it.
		/// </summary>
		void ValidateHasUpdateHandler()
		{
			if (_update_handler == null)
				throw new System.Exception("必须首先调用 UpdateItems");
		}

		/// <summary>
		/// 回收所有的子项
		/// </summary>
		public void RemoveAllItems(bool unsed = false)
		{
			// Nothing can have been allocated before init.
			if (!_has_init)
				return;
			_RemoveAll(true, true);
		}

        /// <summary>
        /// Frees every child except the template by repeatedly taking child 1. clear_data also
        /// empties the dynamic data and selection lists. clear_handler drops the handler, so Append
        /// and Repaint calls fail until UpdateItems runs again. For a dynamic list, _item_list is
        /// always cleared because its objects were just freed.
        /// </summary>
        void _RemoveAll(bool clear_data, bool clear_handler)
        {
            Transform transform = this.transform;
            while (transform.childCount > 1) // 保留第0个
            {
                GameObject cur_item = transform.GetChild(1).gameObject;
                DestroyItem(cur_item);
            }

            if (m_IsDynamic)
                _DynOnRemoveAll(clear_data);

            if (clear_handler)
                _update_handler = null;
        }

        /// <summary>
        /// 更新列表数据
        /// dcsdk , 详细参数请参阅 GameDemo
        /// dcque, string type<T>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void UpdateItems<T>(List<T> list, global::Action<GameObject, T> UpdateUIHandler, int data_type = 0)
		{
			// A null list counts as empty, so the list is cleared instead of throwing.
			if (list == null)
				list = new List<T>();

			Log.LogUI("List.UpdateItems, start, name:{0}, count:{1}", this.name, list.Count);

			CheckInit();

			// Wraps the typed handler so the dynamic and repaint paths can pass object data. The
			// cast throws if data of another type is appended later.
			_update_handler = delegate (GameObject go, object data) {
				UpdateUIHandler((GameObject)go, (T)data);
			};

			var play_fly = false;
			// The animation plays only when data_type changes, for example from 0 to 1. A refresh
			// with the same type updates in place.
			if (enable_fly_anim && this._data_type != data_type)
			{
				this._data_type = data_type;
				play_fly = true;
			}

			var wait_time = 0f;
			// The copy is made before the rebuild so it still shows the old contents. Its duration
			// becomes the fly-in delay.
			if (play_fly) wait_time = PlayFlyOut();

			if (m_IsDynamic)
				UpdateDynList(list, UpdateUIHandler);
			else
				UpdateStaticList(list, UpdateUIHandler);

			if (play_fly) PlayFlyIn(wait_time);

			Log.LogUI("List.UpdateItems, end, name:{0}", this.name);
		}

        /// <summary>
        /// 重绘
        /// </summary>
        public void RepaintItems()
        {
            // The handler is null before UpdateItems and after RemoveAllItems.
            if (_update_handler == null)
            {
                Log.LogError("RepaintItems, lost handler!");
                return;
            }

            Transform transform = this.transform;
            // Starts at 1 to skip the template and redraws each child from its UIState data
            // without reallocating it.
            for (var i = 1; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i);
                var state = child.GetComponent<UIState>();
                if (state != null)
                {
                    _update_handler(child.gameObject, state.data);
                }
            }
        }

        #endregion Update

        #region UsingToggle
        /// <summary>
        /// 根据数据来选择是否选中
        /// </summary>
        /// <param name="data">Data.</param>
        /// <param name="bSelect"></param>
        /// <param name="clearOthers"></param>
        public void SelectItemByData(object data, bool bSelect = true, bool clearOthers = true)
		{
			// A dynamic list records the choice in _sel_list and applies it to the visible
			// toggles, so data that is not on screen shows as selected once it scrolls in. A
			// static list sets the toggle of the matching child and does nothing if no child holds
			// that data.
			CheckInit();
			ValidateHasToggle();

			if (m_IsDynamic)
			{
				if (clearOthers)
					_sel_list.Clear();
				_DynSaveSelection(data, bSelect);
				_DynRestoreSelection();
			}
			else
			{
				if (clearOthers)
					_group.SetAllTogglesOff();
				var go = _StaticFindItemByData(data);
				if (go != null)
					go.GetComponent<Toggle>().isOn = bSelect;
			}
		}

		/// <summary>
		/// 选中全部
		/// </summary>
		public void SelectAll()
		{
			// For a dynamic list, every data entry is marked selected, including entries with no
			// item created.
			CheckInit();
			ValidateHasToggle();

			Log.LogUI("SelectAll, name:{0}", this.name);

			if (m_IsDynamic)
			{
				_sel_list.Clear();
				_sel_list.AddRange(_data_list);
				_DynRestoreSelection();
			}
			else
			{
				_group.SetAllTogglesOn();
			}
		}

		/// <summary>
		/// 清空选中
		/// </summary>
		public void SelectNothing()
		{
			CheckInit();
			ValidateHasToggle();

			Log.LogUI("SelectNothing, name:{0}", this.name);

			if (m_IsDynamic)
			{
				_sel_list.Clear();
				_DynRestoreSelection();
			}
			else
			{
				_group.SetAllTogglesOff();
			}
		}

		/// <summary>
		/// 获取第一个选中的子项数据
		/// </summary>
		/// <returns></returns>
		public object GetFirstSelectedData()
		{
			CheckInit();
			ValidateHasToggle();

			if (m_IsDynamic)
			{
				// First folds the visible toggles into _sel_list so clicks since the last update
				// count. The result is the first entry of _sel_list in insertion order, not
				// necessarily the first in display order.
				_DynSaveSelection();
				return _sel_list.Count <= 0 ? null : _sel_list[0];
			}
			else
			{
				var select_toggle = _group.GetFirstSelected();
				return select_toggle == null ? null : select_toggle.data;
			}
		}

		/// <summary>
		/// 获取选中的列表
		/// </summary>
		/// <returns></returns>
		public List<object> GetSelectedDataList()
		{
			CheckInit();
			ValidateHasToggle();

			if (m_IsDynamic)
			{
				_DynSaveSelection();
				// Returns a copy, so callers cannot change the list's selection through it.
				return new List<object>(_sel_list);
			}
			else
			{
				var list = new List<object>();
				foreach (var toggle in _group.GetSelectedItemList())
					list.Add(toggle.data);
				return list;
			}
		}

		/// <summary>
		/// 是否有选中项
		/// </summary>
		/// <returns></returns>
		public bool HasSelection()
		{
			CheckInit();
			ValidateHasToggle();

			if (m_IsDynamic)
			{
				_DynSaveSelection();
				return _sel_list.Count > 0;
			}
			else
			{
				return _group.HasSelection();
			}
		}
		#endregion UsingToggle

		#region Move
		/// <summary>
		/// 移动到第一项
		/// </summary>
		/// <param name="play_anim">是否使用动画</param>
		public void MoveToFirst(bool play_anim)
		{
			// A dynamic list scrolls by data because the first item may not exist yet. A static
			// list scrolls straight to child 1.
			CheckInit();
			if (m_IsDynamic)
			{
				if (_data_list.Count > 0)
				{
					var data = _data_list[0];
					MoveToItem(data, false, play_anim);
				}
			}
			else
			{
				if (ItemCount <= 0)
					return;

				var item = GetItem(0);
				if (item != null)
				{
					_sr.MoveToTarget(item, false, play_anim);
				}
			}
		}

		/// <summary>
		/// 移动到最后一项
		/// </summary>
		/// <param name="play_anim">是否使用动画</param>
		public void MoveToLast(bool play_anim)
		{
			CheckInit();
			if (m_IsDynamic)
			{
				if (_data_list.Count > 0)
				{
					var data = _data_list[_data_list.Count - 1];
					MoveToItem(data, false, play_anim);
				}
			}
			else
			{
				if (ItemCount <= 0)
					return;

				var item = GetItem(ItemCount - 1);
				if (item != null)
				{
					_sr.MoveToTarget(item, false, play_anim);
				}
			}
		}

		/// <summary>
		/// 移动到指定 data 的项.
		/// </summary>
		public void MoveToItem(object data, bool align_center = false, bool play_anim = false)
		{
			// A dynamic list starts a tracked move whose target is looked up again each time the
			// scroll rect asks for bounds.
			CheckInit();
			if (m_IsDynamic)
			{
				_DynStartMoveTo(data, align_center, play_anim);
			}
			else
			{
				var go = _StaticFindItemByData(data);
				if (go != null)
				{
					_sr.MoveToTarget(go, align_center, play_anim);
				}
			}
		}

		/// <summary>
		/// 移动到第一个选中的项
		/// </summary>
		public void MoveToFirstSelectedItem(bool align_center = false, bool play_anim = false)
		{
			// Throws, through GetFirstSelectedData, when the template has no grouped toggle.
			var data = GetFirstSelectedData();
			if (data != null)
				MoveToItem(data, align_center, play_anim);
		}
		#endregion Move

		#region FindItem
		/// <summary>
		/// 查找对象
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public GameObject FindItemByData(object data)
		{
			// For a dynamic list, only items that currently exist are found. Data scrolled out of
			// view returns null even though it is still in the data list.
			CheckInit();
			if (m_IsDynamic)
			{
				var item = _DynFindItemByData(data);
				return item == null ? null : item.go;
			}
			else
			{
				return _StaticFindItemByData(data);
			}
		}
		#endregion FindItem

		/// <summary>
		/// 判断该数据是否在当前可视窗口中.
		/// </summary>
		/// <param name="data"></param>
		/// <param name="error_rate"></param>
		/// <returns></returns>
		public bool IsDataVisible(object data, float error_rate)
		{
			// Returns false for dynamic data that has no item, without checking the scroll
			// position.
			var go = FindItemByData(data);
			if (go == null) return false;
			return _sr.IsTargetVisible(go, error_rate);
		}

		/// <summary>
		/// 获取第一个子项
		/// </summary>
		/// <returns></returns>
		public GameObject GetFirstItem()
		{
			CheckInit();
			if (m_IsDynamic)
			{
				// 如果不存在, 可能内部列表还没有创建
				if (_data_list.Count > 0)
				{
					var first_data = _data_list[0];
					var first_item = _DynFindItemByData(first_data);
					return first_item == null ? null : first_item.go;
				}
			}
			else
			{
				return ItemCount <= 0 ? null : GetItem(0);
			}
			return null;
        }

        /// <summary>
        /// Duplicates this list's GameObject, marks the copy as a clone and starts its fly-out.
        /// Returns the animation's duration, which the real list waits before flying in.
        /// </summary>
        float PlayFlyOut()
		{
			// 复制自己直到默认层上面
			var copy_to_top = gameObject.CreateCopy();

			var list = copy_to_top.GetComponent<List>();
			list.is_clone = true;

			var anim = copy_to_top.GetOrCreateComponent<ListSlideAnim>();
			anim.StartFlyOut(true);

			return anim.duration;
		}

		void PlayFlyIn(float wait_time)
		{
			var list = gameObject;
			var anim = list.GetOrCreateComponent<ListSlideAnim>();
			anim.StartFlyIn(wait_time);
		}

		/// <summary>
		/// Returns the live internal list, not a copy. Editing it does not refresh the items until
		/// the next update.
		/// </summary>
		public List<object> GetInnerDataList()
		{
			ValidateDynamic(true);
			return _data_list;
		}

        /// <summary>
        /// For a dynamic list, all data in display order. Only the entries in or near the view have
        /// items.
        /// </summary>
        List<object> _data_list;
        /// <summary>
        /// Kept apart from the items because dynamic items and their toggles are reused for other
        /// data.
        /// </summary>
        List<object> _sel_list; // 选中的数据

        // 创建在倒数第二个孩子节点
        List<DynItem> _item_list;

        ScrollRect _scroll_rect;
        HorizontalOrVerticalLayoutGroup _layout_group;
        RectOffset _raw_padding = null;

		public HorizontalOrVerticalLayoutGroup layoutGroup { get { return _layout_group; } }
		public ScrollRect scrollRect { get { return _scroll_rect; } }

		void _DynOnRemoveAll(bool clear_data)
		{
			if (clear_data)
			{
				_data_list.Clear();
				_sel_list.Clear();
			}
			_item_list.Clear();
		}

		/// <summary>
		/// Requires a HorizontalOrVerticalLayoutGroup on this object and a ScrollRect above it,
		/// since both are used right away. Selection lives in _sel_list, so the group must not keep
		/// its own saved selection.
		/// </summary>
		void _DynInit()
		{
			_layout_group = GetComponent<HorizontalOrVerticalLayoutGroup>();
			_raw_padding = _layout_group.padding.Clone();

			_scroll_rect = GetComponentInParent<ScrollRect>();
			_scroll_rect.onValueChanged.AddListener(OnScrollChange);

			if (_has_toggle)
				_group.saveMode = SelectionSaveMode.None; // 使用动态列表的话, 需要将 Toggle 组的选择缓存设置为 None !!!

			_data_list = new List<object>();
			_sel_list = new List<object>();
            _item_list = new List<DynItem>();
		}

        /// <summary>
        /// Each scroll change recomputes which items are visible. data_changed is false, so items
        /// that already exist are reused without calling the handler.
        /// </summary>
        void OnScrollChange(Vector2 pos)
        {
            _DynUpdateList(false);
        }

        public RectOffset GetRawPadding()
        {
            return _raw_padding;
        }

		static List<string> _trace_list = null;

		/// <summary>
		/// Calls to these trace methods are removed at compile time unless ENABLE_TRACE is defined.
		/// </summary>
		[System.Diagnostics.Conditional("ENABLE_TRACE")]
		void StartTrace()
		{
			var tb = MyExpception.GetFramesDesc(2, 5);
		}

		[System.Diagnostics.Conditional("ENABLE_TRACE")]
		void EndTrace()
		{
			// Writes all collected trace lines as one log entry and resets the shared buffer.
			if (_trace_list == null) return;
			string end_info = String.Join("\n", _trace_list.ToArray());
			_trace_list = null;
			Log.LogInfo(end_info);
		}

		[System.Diagnostics.Conditional("ENABLE_TRACE")]
		void Trace(string fmt, params object[] args)
		{
			if (_trace_list == null) _trace_list = new List<string>();
			var str = String.Format(fmt, args);
			str += ", ap:" + state.rectTransform.anchoredPosition;
			_trace_list.Add(str);
		}

        #region 动态列表管理

        /// <summary>
        /// Replaces the data wholesale. The typed handler is not used here because UpdateItems has
        /// already wrapped it into _update_handler.
        /// </summary>
        void UpdateDynList<T>(List<T> list, global::Action<GameObject, T> UpdateUIHandler)
        {
            _DynChangeDataAndUpdateList(() =>
            {
                _data_list.Clear();
                foreach (var data in list)
                    _data_list.Add(data);
            });
        }

		/// <summary>
		/// 获取数据的索引, 如果不存在, 则返回 -1
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public int GetDataIndex(object data)
		{
			// IndexOf compares with Equals and returns -1 when the data is absent.
			ValidateDynamic(true);
			return _data_list.IndexOf(data);
		}

		/// <summary>
		/// 追加新的元素
		/// </summary>
		public void AppendItems(IEnumerable<object> list, bool append_last = true)
		{
			// With append_last false, the whole sequence is inserted at the front and keeps its
			// own order.
			ValidateDynamic(true);
			ValidateHasUpdateHandler();

			_DynChangeDataAndUpdateList(() => {
				if (append_last)
					_data_list.AddRange(list);
				else
					_data_list.InsertRange(0, list);
			});
		}

		/// <summary>
		/// 追加新方法
		/// </summary>
		/// <param name="data"></param>
		public void AppendItem(object data, bool append_last = true)
		{
			ValidateDynamic(true);
			ValidateHasUpdateHandler();

			_DynChangeDataAndUpdateList(() => {
				if (append_last)
					_data_list.Add(data);
				else
					_data_list.Insert(0, data);
			});
		}

        /// <summary>
        /// 移除项, 并更新列表
        /// </summary>
        /// <param name="data"></param>
        public void RemoveItem(object data)
        {
            ValidateDynamic(true);
            ValidateHasUpdateHandler();

			// Removes only the first entry equal to data.
			_DynChangeDataAndUpdateList(() => {
				_data_list.Remove(data);
			});
        }

		/// <summary>
		/// The order matters. Visible toggle states are saved into _sel_list before the data
		/// changes, while items still match their data. Selected data no longer in the list is then
		/// dropped. Any move in progress is cancelled because its target may have shifted. The
		/// rebuild runs with data_changed true, so every kept item is redrawn.
		/// </summary>
		void _DynChangeDataAndUpdateList(global::Action change_data_handler)
		{
			if (_has_toggle)
				_DynSaveSelection();
			change_data_handler();
			if (_has_toggle)
				_DynRemoveExpireSelection();

			_DynStopMoveTo();
			_DynUpdateList(true);
		}

		/// <summary>
		/// Finds an existing item that overlaps the view and uses it as the anchor, or creates one
		/// from the scroll offset. It then adds items in both directions until the view is covered,
		/// frees the rest, and corrects the scroll so the anchor does not jump. With no data, items
		/// are cleared only when the data changed; scroll events do nothing.
		/// </summary>
		void _DynUpdateList(bool data_changed)
		{
			if (_data_list.Count == 0)
			{
				if (data_changed)
				{
					_RemoveAll(false, false);
					_DynRebuildLayout();
				}
				return;
			}

			// On a scroll, clicks on items about to be recycled are saved first. On a data change
			// this was already done in _DynChangeDataAndUpdateList.
			if (_has_toggle && !data_changed)
				_DynSaveSelection();

			var is_horz = _layout_group.IsHorz;
			var rt = this.state.rectTransform;
			var view_rect = _scroll_rect.GetViewRectInContent();
			var view_range = Range2.FromRect(view_rect, is_horz, true);

			bool check_data = data_changed;
			Range2 first_range = null;
			var first_item = _DynGetFirstVisibleItem(view_range, check_data, out first_range);
			if (first_item == null)
			{
				first_item = _DynCreateFirstVisibleItem(view_range);
				if (first_item == null)
					return;
				// Creating the item moved the scroll rect, so the view range is measured again.
				// first_range is cleared because there is no earlier position to keep.
				view_rect = _scroll_rect.GetViewRectInContent();
				view_range = Range2.FromRect(view_rect, is_horz, true);
				first_range = null;
            }

            _DynExpandItems(view_range, first_item, data_changed);

            // Only for an existing anchor: its position before the rebuild is compared with its
            // position after, so padding changes do not shift the visible content.
            if (first_range != null)
				_DynKeepScrollPos(first_item, first_range);

			if (_has_toggle)
				_DynRestoreSelection();
        }

        /// <summary>
        /// 获取第一个可见项
        /// </summary>
        DynItem _DynGetFirstVisibleItem(Range2 view_range, bool check_data, out Range2 first_range)
		{
			var is_horz = _layout_group.IsHorz;

			first_range = null;
			foreach (var item in _item_list) // 查找第一个可见项, 并确定其范围
			{
				if (check_data && !_data_list.Contains(item.data))
				{
					continue;
				}

				Rect in_parent = item.rt.GetRectInParent();
				var item_range = Range2.FromRect(in_parent, is_horz, true);
				var first_vis_1 = view_range.ContainsAny(item_range);

                if (first_vis_1)
				{
					first_range = item_range;
					return item;
				}
			}

			return null;
		}
		
		/// <summary>
		/// Used when no existing item is visible. Clears all items, then finds the data index at
		/// the start of the view from (view min minus leading padding) divided by item length plus
		/// spacing. Example: view min 250, top padding 10, item 50 with spacing 10: (250 - 10) / 60
		/// = 4, so entry 4 is created.
		/// </summary>
		DynItem _DynCreateFirstVisibleItem(Range2 view_range)
		{
			// 根据 data 构造物体（data个数就是list大小）
			var is_horz = _layout_group.IsHorz;
			_RemoveAll(false, false);

			var data_count = _data_list.Count;
			if (data_count == 0)
			{
				return null;
			}

			float item_space = _DynGetItemLenSp();

			// 分配跳过的项
			int skip_count;
			var node_range_min = view_range.min;

			node_range_min -= is_horz ? _raw_padding.left : _raw_padding.top;
			// When the view starts inside the leading padding, the start is stepped forward one
			// item at a time until it is not negative or the view's length runs out. Example: min
			// -20, range 300, step 60: one step gives 40, so nothing is skipped.
			if (node_range_min < 0)
			{
				var node_range_range = view_range.Range;
				while (node_range_min < 0 && node_range_range > 0)
				{
					node_range_min += item_space;
					node_range_range -= item_space; // -=view_range.Range 是可以保证列表最少有一个项的, 写 -= 1 * item_space 也行
				}
			}

			skip_count = Mathf.FloorToInt(node_range_min / item_space);

			// The view lies wholly in padding. Padding of the full list length (e.g. 5 entries ×
			// 60 = 300) goes on the leading side for a negative index or on the trailing side
			// otherwise, and no item is created.
			if (skip_count < 0 || skip_count >= data_count) // 不可见
			{
				int padding1, padding2;
				if (skip_count < 0)
				{
					padding1 = (int)(data_count * item_space);
					padding2 = 0;
				}
				else
				{
					padding1 = 0;
					padding2 = (int)(data_count * item_space);
				}
				RectOffset padding = _raw_padding.Clone();
				padding.Extend(padding1, padding2, is_horz);
				_layout_group.padding = padding;
				_layout_group.RebuildSelfLayout(true);
				return null;
			}
			else // 可见的第一项
			{
				// The index is in range: create that item, lay it out with padding for the skipped
				// entries, and snap the scroll rect to it at once without animation.
				object data1 = _data_list[skip_count];
				var item = _DynAllocItem(data1);
                _item_list.Add(item);
                _DynRebuildLayout();
				_scroll_rect.MoveToTargetNow(item.go, false, false);
				return item;
			}
		}
		
		/// <summary>
		/// Rebuilds _item_list around the anchor. Old items wait in prev_item_list and are taken
		/// back by matching data as neighbours are needed, so objects and toggles stay with the
		/// same data; unclaimed ones are freed. Items are added before the anchor while space
		/// remains before it and after it likewise, subtracting each measured size plus spacing.
		/// </summary>
		void _DynExpandItems(Range2 view_range, DynItem first_item, bool data_changed)
		{
			var spacing = _layout_group.spacing;
			var is_horz = _layout_group.IsHorz;

			object first_data = first_item.data;
			int first_data_index = _data_list.IndexOf(first_data);
			// Reads the entry back from the list, so the anchor is redrawn with the list's own
			// instance.
			if (data_changed)
				first_data = _data_list[first_data_index];

			Rect in_parent2 = first_item.rt.GetRectInParent();
			var first_item_range = Range2.FromRect(in_parent2, is_horz, true);

			// The anchor's data must still be listed. The visible-item search skips removed data
			// when the data changed, and newly created items always use listed data.
			global::Assert.AssertTrue(first_data_index >= 0, null);
			var prev_item_list = _item_list; // 把旧的 item_list 拿出来, 让旧的 item 重新排序, 以减少 toggle 的状态.
			_item_list = new List<DynItem>();
			prev_item_list.Remove(first_item); // 也那出来了, 不需要额外更新了
			_DynAddItemToList(false, first_item);
			if (data_changed)
				_DynUpdateItem(first_item, first_data); // 调用 UpdateItems 函数

			var prev_data_index = first_data_index - 1;
			// Space to fill before the anchor. Example: anchor at 130, view at 100, so 30 is left;
			// one item of 50 plus spacing 10 takes it to -30 and stops.
			var pre_node_range_min = first_item_range.min - view_range.min;
			while (pre_node_range_min > 0)
			{
				if (prev_data_index < 0)
					break;
				var data1 = _data_list[prev_data_index--];
				var item = _DynFindPrevItem(prev_item_list, data1);
				if (item == null)
				{
					item = _DynAllocItem(data1);
				}
				else if (data_changed)
				{
					_DynUpdateItem(item, data1);
				}
				_DynAddItemToList(true, item);
				pre_node_range_min -= item.size + spacing;
			}

			var last_data_index = first_data_index + 1;
			var last_node_range_max = view_range.max - first_item_range.max;
			while (last_node_range_max > 0)
			{
				if (last_data_index >= _data_list.Count)
					break;
				var data1 = _data_list[last_data_index++];
				var item = _DynFindPrevItem(prev_item_list, data1);
				if (item == null)
				{
					item = _DynAllocItem(data1);
				}
				else if (data_changed)
				{
					_DynUpdateItem(item, data1);
				}
				_DynAddItemToList(false, item);
				last_node_range_max -= item.size + spacing;
			}

			// Items not taken back lie outside the view or hold removed data, so they return to
			// the cache.
			foreach (var item in prev_item_list)
			{
				DestroyItem(item.go);
			}

			// 排序
			for (var i = 0; i < _item_list.Count; i++)
			{
				var item = _item_list[i];
				// Index i + 1 because child 0 is the template, so the layout order follows the
				// data order.
				item.rt.SetSiblingIndexIfNeed(i + 1); // 显示顺序
			}

			_DynRebuildLayout();
		}

		/// <summary>
		/// Takes the match out of prev_item_list, so each old item is reused at most once and what
		/// remains is exactly the set to free. When equal entries repeat in the data, each one
		/// claims the next free match.
		/// </summary>
		DynItem _DynFindPrevItem(List<DynItem> prev_item_list, object data)
		{
			for (int i = 0; i < prev_item_list.Count; i++)
			{
				var item = prev_item_list[i];
				if (item.data.Equals(data)) // item 存储的 UIState 的 data 可能已经变了, 比较旧的数据没有意义
				{
					prev_item_list.Remove(item);
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// 保持位置不变. 可能修改 ScrollerPos.
		/// </summary>
		void _DynKeepScrollPos(DynItem first_item, Range2 first_range)
		{
			var is_horz = _layout_group.IsHorz;
			Rect in_parent3 = first_item.rt.GetRectInParent();
			var first_in_rect = Range2.FromRect(in_parent3, is_horz, true);
			var old_pos = first_range.min;
			var new_pos = first_in_rect.min;
			var delta = new_pos - old_pos;
			if (delta != 0)
			{
				Vector2 off = is_horz ? new Vector2(delta, 0) : new Vector2(0, delta);
				_scroll_rect.CorrectScrollPos(off);
			}
		}

		void _DynRebuildLayout()
		{
			_layout_group.padding = _DynGetPadding();
			_layout_group.RebuildSelfLayout(true);
		}

		/// <summary>
		/// Stands in for entries that have no item. Leading padding covers entries before the first
		/// item and trailing padding those after the last, each count times item length plus
		/// spacing, truncated to int. Example: 20 entries, items for indices 5 to 9, step 60:
		/// leading 300, trailing 10 × 60 = 600, added to the raw padding. Throws if there is data
		/// but no item.
		/// </summary>
		RectOffset _DynGetPadding()
		{
			var data_count = _data_list.Count;
			if (data_count == 0)
			{
				return _raw_padding.Clone();
			}

			var item_count = _item_list.Count;
			if (item_count == 0)
				throw new System.Exception("item 为空不能调用该函数");

			var is_horz = _layout_group.IsHorz;
			DynItem first_item = _item_list[0];
			DynItem last_item = _item_list[item_count - 1];
			var first_data_index = _data_list.IndexOf(first_item.data);
			var last_data_index = _data_list.IndexOf(last_item.data);
			var first_off = first_data_index;
			var last_off = data_count - 1 - last_data_index;
			var item_len_sp = _DynGetItemLenSp();
			var pad_first = (int)(first_off * item_len_sp);
			var pad_last = (int)(last_off * item_len_sp);
			RectOffset d = _raw_padding.Clone();
			d.Extend(pad_first, pad_last, is_horz);
			return d;
		}

		/// <summary>
		/// Draws the data before rebuilding the layout, so the measured size matches the content.
		/// The length along the layout axis is kept on the DynItem and used by _DynExpandItems to
		/// measure coverage.
		/// </summary>
		DynItem _DynAllocItem(object data)
		{
			var is_horz = _layout_group.IsHorz;
			var go = AllocItem();
			var rt = go.transform as RectTransform;
            var state = go.GetComponent<UIState>();
			var toggle = !_has_toggle ? null : go.GetComponent<Toggle>();

			_DynUpdateItem(go, data);
			state.data = data;
			state.RebuildSelfLayout(true);

			Vector2 size = rt.rect.size;
			var item = new DynItem() {
				go = go,
				rt = rt,
				toggle = toggle,
				data = data,
				size = is_horz ? size.x : size.y,
			};
			return item;
		}


		void _DynAddItemToList(bool set_first, DynItem item)
		{
			if (set_first)
				_item_list.Insert(0, item);
			else
				_item_list.Add(item);
		}

		void _DynUpdateItem(DynItem item, object data)
		{
			item.data = data;
			_DynUpdateItem(item.go, data);
		}
		
		/// <summary>
		/// Handler errors are logged rather than thrown, so one failing entry does not stop the
		/// rest of the list from being built.
		/// </summary>
		void _DynUpdateItem(GameObject go, object data)
		{
			try
			{
				_update_handler(go, data);
			}
			catch (System.Exception ex)
			{
				Log.LogError("_DynUpdateItem, error:{0}, stack:{1}", ex, MyExpception.GetFramesDesc(0, 20));
			}
		}

		/// <summary>
		/// Example: a template 80 high in a vertical layout with spacing 4 gives 84.
		/// </summary>
		float _DynGetItemLenSp() // 加过空距的一个 Item 对应的长度
		{
			var is_horz = _layout_group.IsHorz;
			var spacing = _layout_group.spacing;
			var size0 = GetItemDefaultSize();
			var item_len = is_horz ? size0.x : size0.y;
			var item_len_sp = item_len + spacing;
			return item_len_sp;
		}

		/// <summary>
		/// Folds the visible toggles' states into _sel_list: toggles that are on add their data and
		/// toggles that are off remove it. In single-select mode with a toggle on, the old
		/// selection is dropped first so the visible one replaces it. If no visible toggle is on,
		/// selections out of view are kept.
		/// </summary>
		void _DynSaveSelection()
		{
			if (!_group.allowMultiSelect && _group.AnyTogglesOn()) // 单选
				_sel_list.Clear();

			foreach (var item in _item_list)
				_DynSaveSelection(item.data, item.toggle.isOn);
		}

		/// <summary>
		/// 保存选择
		/// </summary>
		/// <param name="data"></param>
		/// <param name="bSelect"></param>
		void _DynSaveSelection(object data, bool bSelect)
		{
			// Adding skips duplicates; removing data that is not present does nothing.
			if (bSelect)
			{
				if (!_sel_list.Contains(data))
					_sel_list.Add(data);
			}
			else
			{
				_sel_list.Remove(data);
			}
		}

		/// <summary>
		/// 在数据发生改变时, 清除已经过期的选项 (即不在列表存在的选项)
		/// </summary>
		void _DynRemoveExpireSelection()
		{
			// The i-- after RemoveAt keeps the index on the element that moved into the freed
			// slot.
			for (var i = 0; i < _sel_list.Count; i++)
			{
				var data = _sel_list[i];
				if (!_data_list.Contains(data))
				{
					_sel_list.RemoveAt(i);
					i--;
				}
			}
		}

		/// <summary>
		/// 恢复先前的选择
		/// </summary>
		void _DynRestoreSelection()
		{
			// With nothing selected, selectDefault set, and the group requesting a default, the
			// first entry is selected even if it has no item.
			if (selectDefault && _sel_list.Count == 0 && _data_list.Count > 0 && _group.NeedSelectDefault) // 没有选中第一个
				_sel_list.Add(_data_list[0]);

			Log.LogUI("_DynRestoreSelection, sel_list:{0}", StringUtils.FormatArray(_sel_list.ToArray()));
			// Each visible toggle mirrors _sel_list. DynItem.toggle is set whenever _has_toggle is
			// true, which every selection path checks first.
			foreach (var item in _item_list)
				item.toggle.isOn = _sel_list.Contains(item.data);
		}

		/// <summary>
		/// 查找对象
		/// </summary>
		DynItem _DynFindItemByData(object data)
		{
			// Null before dynamic init, and for static lists, where _DynInit never runs.
			if (_item_list == null)
				return null;
			foreach (var item in _item_list)
			{
				if (item.data.Equals(data))
					return item;
			}
			return null;
		}

		/// <summary>
		/// One created dynamic item: its object, rect, toggle (null without a grouped toggle), the
		/// data it currently shows, and its length along the layout axis measured when it was
		/// allocated.
		/// </summary>
		class DynItem
		{
			public GameObject go;
			public RectTransform rt;
			public Toggle toggle;
			public object data;
			public float size;

			public override string ToString()
			{
				return string.Format("DynItem(go:{0}, data:{1}, size:{2})", go.name, data, size);
			}
		}

		#region 动态列表移动
		/// <summary>
		/// Target of a dynamic move in progress. _move_to_rt caches the target's rect once its item
		/// exists.
		/// </summary>
		object _move_to_data;
		RectTransform _move_to_rt = null;

		/// <summary>
		/// The scroll rect gets a bounds callback instead of a fixed target, so the target can
		/// change from an estimate to the real item once scrolling creates it.
		/// </summary>
		void _DynStartMoveTo(object data, bool align_center, bool play_anim)
		{
			_DynStopMoveTo();
			_move_to_data = data;
			_scroll_rect.MoveToTarget(_DynGetMoveToBounds, align_center, play_anim);
		}

		void _DynStopMoveTo()
		{
			_move_to_data = null;
			_move_to_rt = null;

			_scroll_rect.StopMoveTo();
		}

		/// <summary>
		/// Uses the real item's bounds when it exists. Until then it estimates them from a nearby
		/// item. If no estimate is possible, the move stops and empty bounds are returned.
		/// </summary>
		Bounds _DynGetMoveToBounds()
		{
			if (_move_to_rt == null)
			{
				var item = _DynFindItemByData(_move_to_data);
				if (item != null)
					_move_to_rt = item.rt;
			}

            if (_move_to_rt != null)
			{
				var bounds = _scroll_rect.GetBounds(_move_to_rt);
				return bounds;
			}
			else
			{
				var bounds_1 = _DynCalcuateBounds(_move_to_data);
				if (bounds_1 == null)
				{
					_DynStopMoveTo();
					bounds_1 = new Bounds();
				}
				return bounds_1.Value;
			}
		}

		/// <summary>
		/// Estimate for _move_to_data: takes the first item, or the last if the target comes after
		/// the first, and shifts its bounds by the index difference times item length plus spacing,
		/// to the right in horizontal lists and downward in vertical ones. Example: target 12, last
		/// item 8, step 60, vertical: the center moves down 240.
		/// </summary>
		Bounds? _DynCalcuateBounds(object data)
		{
			var is_horz = _layout_group.IsHorz;

			var index0 = _data_list.IndexOf(_move_to_data);
			if (index0 < 0)
			{
				Log.LogError("no data:{0}", _move_to_data);
				return null;
			}

			var cur = Misc.GetFirst(_item_list);
			if (cur == null)
			{
				Log.LogError("no item");
				return null;
			}
			var index1 = _data_list.IndexOf(cur.data);
			if (index0 > index1)
			{
				cur = Misc.GetLast(_item_list);
				index1 = _data_list.IndexOf(cur.data);
			}

			var item_len_sp = _DynGetItemLenSp();
			var delta_rank = index0 - index1; // 不在一边的时, 可以让 Item 移出差值
			var offset = delta_rank * item_len_sp;

			var cur_bounds = _scroll_rect.GetBounds(cur.rt);
			var old_ctr = cur_bounds.center;
			if (is_horz)
				old_ctr.x += offset;
			else
				old_ctr.y -= offset;
			cur_bounds.center = old_ctr;

			return cur_bounds;
		}

		#endregion 动态起来

        #endregion

        #region 静态列表管理
        /// <summary>
        /// Recreates one child per entry in order, setting UIState data before calling the handler
        /// so lookup by data works. The group's selection is saved before the old children go and
        /// restored afterwards. AddItem throws if the list is inactive.
        /// </summary>
        void UpdateStaticList<T>(List<T> list, global::Action<GameObject, T> UpdateUIHandler)
        {
            if (_has_toggle)
                _group.SaveSelection();
            _RemoveAll(true, false);
            foreach (var data in list)
            {
                var go = AddItem();
                go.GetComponent<UIState>().data = data;
                UpdateUIHandler(go, data);
            }
            if (_has_toggle)
                _group.RestoreSelection();
        }

        /// <summary>
        /// 获取 item 的个数 (不包括克隆的项)
        /// dcsdk , 详细参数请参阅 GameDemo
        /// dcque, int
        /// </summary>
        public int ItemCount
        {
            get
            {
                CheckInit();
                ValidateDynamic(false);
                // Minus the template at child 0.
                return transform.childCount - 1;
            }
        }

        /// <summary>
        /// 添加列表项, 请确保已经为列表设置 proto_id
        /// dcsdk , 详细参数请参阅 GameDemo
        /// dcque, GameObject
        /// </summary>
        public GameObject AddItem()
        {
            CheckInit();
            ValidateDynamic(false);

            if (!IsActive())
                throw new System.Exception("List 必须处理可见状态才能添加 Item");
            return AllocItem();
        }

        /// <summary>
        /// 获得列表项
        /// dcsdk , 详细参数请参阅 GameDemo
        /// dcque, GameObject
        /// </summary>
        public GameObject GetItem(int index)
        {
            CheckInit();
            ValidateDynamic(false);

            Transform transform = this.transform;
            // Valid indices run from 0 to childCount - 2 and map to child index + 1.
            if (index < 0 || index >= transform.childCount - 1)
                throw new System.Exception("index out of bounds!");
            return transform.GetChild(index + 1).gameObject;
        }

        /// <summary>
        /// 移除项
        /// </summary>
        public void RemoveItem(GameObject item)
        {
            CheckInit();
            ValidateDynamic(false);
            // Destroys the object immediately instead of returning it to item_cache, so the child
            // count drops at once.
            GameObject.DestroyImmediate(item);
        }

        public void RemoveItem(int index)
        {
            CheckInit();
            ValidateDynamic(false);

            var item = GetItem(index);
            if (item)
                RemoveItem(item);
        }

        /// <summary>
        /// Linear search that calls Equals on the argument, so data must not be null, and each
        /// child after the template needs a UIState.
        /// </summary>
        GameObject _StaticFindItemByData(object data)
        {
            Transform transform = this.transform;
            for (var i = 1; i < transform.childCount; i++)
            {
                var state = transform.GetChild(i).GetComponent<UIState>();
                if (data.Equals(state.data))
                {
                    return state.gameObject;
                }
            }
            return null;
        }
        #endregion
    }
}
