/*
 * Binds a UI logic object to its GameObjects in two stages, sends UI events to overridable
 * handlers, and keeps static registries that all instances share. Bind1 attaches the outer node.
 * When a resource id is set, a UILogicLoader is attached and stage two waits for OnLoader_Load;
 * otherwise Bind2 runs at once on the same node, filling reflected fields, hooking the
 * UIEventListener and binding child logics made by BindFields or AddChild. Unbind1 undoes this
 * through UnBind2 and the children. Each constructed instance is kept as a weak reference, which
 * GetAllLogics turns into a per-frame list used by flags, preloading and FindLogic<T>. LateUpdate
 * must run every frame to reset that list and raise VisibleChangeEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace mygui2
{
    /// <summary>
    /// Base class for panels and child logics; an instance becomes the handler of the
    /// UIEventListener on its content node, and instances form a tree through _parent and
    /// _children.
    /// </summary>
    public abstract class UILogic : UnityEngine.EventSystems.UIEventHandler
    {
        /// <summary>
        /// Node this logic is attached to by Bind1; when a resource id is set, the loaded content
        /// is parented under it in Bind2.
        /// </summary>
        GameObject _go1;
        /// <summary>
        /// Visibility asked for before binding; null means it was never set. Bind1 applies it to
        /// _go1, and LocalVisible reads it while unbound.
        /// </summary>
        bool? _init_visible;
        /// <summary>
        /// Content node set in Bind2: the same node as _go1 when there is no resource id, otherwise
        /// the loaded object. The gameObject property returns it, so it is null before stage two
        /// and after UnBind2.
        /// </summary>
        GameObject _go2;
        UnityEngine.EventSystems.UIEventListener _listener;
        RectTransform _rt;
        CanvasGroup _cg;
        UnityEngine.UI.Image _back_img;
        /// <summary>
        /// Moves only 0 to 1 to 2 and back 2 to 1 to 0; Bind1 throws unless it is 0, and Bind2
        /// throws unless it is 1.
        /// </summary>
        int _bind_state; /*0 没绑定, 1 已绑定view | 2已绑定gameobject*/
        /// <summary>
        /// Loader component on _go1, created only on the resource-id path of Bind1.
        /// </summary>
        UILogicLoader _loader;
        /// <summary>
        /// Game time at which dead weak references are next purged; it starts at 0, so the first
        /// UpdateAllLogics call purges.
        /// </summary>
        static float _time_clear_ref = 0;

        //如果需要动态管理控件，需要指定id
		/// <summary>
		/// 非常重要: 
		/// 记录的是 LOGIC 绑定的控件id，而不是要添加的 控件id！！
		/// 
		/// 比如创建某个子LOGIC, 记录的是那个LOGIC要添加到哪个id的控件上, 而不是子LOGIC自己添加的目标控件id
		/// </summary>
		string _go_id;
        /// <summary>
        /// When both this and _res_id are set, BindChild gives this name to a copy of the matched
        /// node; it is also one of the three keys AddChild uses to reuse a child.
        /// </summary>
        string _new_go_name;
        /// <summary>
        /// A non-null value sends Bind1 down the loader path, makes Bind2 re-parent the content
        /// under _go1, and makes AddChild start new children hidden.
        /// </summary>
        string _res_id;
        /// <summary>
        /// When true, OnLoader_Hide drops the stage-two binding; AddChild sets it to false.
        /// </summary>
        bool _destroy_when_hide;


        /// <summary>
        /// Parent in the logic tree; null for a root. GetRootLogic, GetPanel, BuildByName and
        /// GetBelongResId walk this link.
        /// </summary>
        UILogic _parent;
        /// <summary>
        /// Created lazily by AddChild or BindFields; bound in list order by BindChildren and
        /// unbound by UnbindChildren.
        /// </summary>
        List<UILogic> _children;

        /// <summary>
        /// Passed to the loader's Bind in Bind1.
        /// </summary>
        protected bool _add_canvas = true;
		/// <summary>
		/// Set by PostShow and PostHide and cleared by LateUpdate, so any number of visibility
		/// changes in one frame raise VisibleChangeEvent once.
		/// </summary>
		static bool _visible_changed;
        /// <summary>
        /// Must be assigned before IsFuncOpen or SetFuncOpen is called, because IsFuncOpen invokes
        /// it directly.
        /// </summary>
        public static Func<int, bool> GetFuncOpenHandler;
        /// <summary>
        /// Preload only gathers dependencies and resource ids from logics with this set.
        /// </summary>
        public bool need_preload = false;
        /// <summary>
        /// Weak references let instances be collected while registered; dead entries are purged at
        /// most once every 100 seconds of game time.
        /// </summary>
        static List<System.WeakReference> _all_logics_ref = new List<System.WeakReference>()/*不生成垃圾!*/;
        /// <summary>
        /// Snapshot of live logics, rebuilt lazily by GetAllLogics and emptied by UpdateAllLogics
        /// each LateUpdate; the same list object is reused every time.
        /// </summary>
        static List<UILogic> _all_logics_tmp = new List<UILogic>()/*不生成垃圾!*/;
        
        /// <summary>
        /// Registers the instance and applies its current flags. MyPanel2 subclasses bind their
        /// fields here; other logics get BindFields from AddChild or from a parent's BindFields.
        /// </summary>
        public UILogic()
        {
            AddLogic(this);
            UpdateFlags();
            if (this is MyPanel2) BindFields();
        }
        
        /// <summary>
        /// Walks from go up through its ancestors and returns the handler of the nearest
        /// UIEventListener whose handler is a UILogic. A listener with another kind of handler is
        /// passed over. Returns null when no ancestor qualifies.
        /// </summary>
        public static UILogic FindLogic(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                var listener = t.GetComponent<UnityEngine.EventSystems.UIEventListener>();
                if (listener != null)
                {
                    var logic = listener.GetHandler() as UILogic;
                    if (logic != null)
                    {
                        return logic;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Once bound, reads activeSelf of _go1; before that, returns the stored request, or false
        /// if none. The setter stores the value as well, so a value set early is applied by Bind1.
        /// </summary>
        public bool LocalVisible
        {
            get
            {
                if (_go1 != null) return _go1.activeSelf;
                else return _init_visible ?? false;
            }
            set
            {
                _init_visible = value;
                if (_go1 != null)
                {
                    _go1.SetActive(value);
                }
            }
        }
        
        /// <summary>
        /// False while not Visible; otherwise asks UIChain about the root logic cast to IPanel.
        /// </summary>
        public bool IsTopActive
        {
            get
            {
                if (!Visible) return false;

                var root = GetRootLogic() as IPanel;
                return UIChain.IsTopActive(root);
            }
        }
        /// <summary>
        /// Reads the canvas of the root logic through IPanel, so it relies on the root implementing
        /// IPanel whenever this logic is Visible.
        /// </summary>
        public bool IsCanvasEnabled
        {
            get
            {
                if (!Visible) return false;

                var root = GetRootLogic() as IPanel;
                return root.info.canvas.enabled;
            }
        }
        /// <summary>
        /// Returns the content node (_go2), not the outer node (_go1).
        /// </summary>
        public GameObject gameObject
        {
            get { return _go2; }
        }
        /// <summary>
        /// Cache reset by Bind2 and UnBind2, so it is fetched again from each new content node.
        /// </summary>
        public RectTransform cachedRectTransform
        {
            get
            {
                if (_rt == null) _rt = gameObject.GetComponent<RectTransform>();
                return _rt;
            }
        }
		/// <summary>
		/// CanvasGroup 会添加堆叠的 CanvasComponent
		/// C# 编译器本身会缓存属性, 没必要自己缓存
		/// </summary>
		public CanvasGroup cachedCanvasGroup
        {
            // GetOrCreateComponent adds a CanvasGroup on first access if the node has none.
            get
            {
                if (_cg == null) _cg = gameObject.GetOrCreateComponent<CanvasGroup>();
                return _cg;
            }
        }
        /// <summary>
        /// May stay null when the content node has no Image.
        /// </summary>
        public UnityEngine.UI.Image cachedBackground
        {
            get
            { 
                if (_back_img == null) _back_img = gameObject.GetComponent<UnityEngine.UI.Image>();
                return _back_img;
            }
        }

		/// <summary>
		/// 注意，这是在非UI线程调用的(但TaskManager应该确保赋值操作都是在UI线程的)
		/// </summary>
		internal void OnLoader_Load(GameObject go)
        {
            // Callback from the loader once its resource is ready; stage two then runs on the
            // loaded object.
            Bind2(go);
        }
        /// <summary>
        /// Drops only the content binding; _go1 and the loader stay, so a later OnLoader_Load can
        /// bind again.
        /// </summary>
        internal void OnLoader_Hide()
        {
            if (_destroy_when_hide)
            {
                UnBind2();
            }
        }

        /// <summary>
        /// Stage one. Visibility is applied first. With a resource id, a loader left on the old
        /// node is unbound, the loader on go is bound, and stage two waits for it. Otherwise Bind2
        /// runs at once on the same node. Example: AddChild&lt;T&gt;("Top/Item") with no res_id
        /// binds both stages to the node Top/Item.
        /// </summary>
        protected void Bind1(GameObject go)
        {
            if (_bind_state != 0)
                throw new System.Exception("already bind! this:" + this);

            Log.LogUI("Bind1, this:{0}, _id:{1}, go:{2}", this, _go_id, go);
            _bind_state = 1;
            _go1 = go;
            if (_init_visible != null)
            {
                _go1.SetActive(_init_visible.Value);
            }

            if (_res_id != null) 
            {
                // UnBind2 keeps _loader after unloading, so a loader from an earlier binding may
                // still be held here and is released before the new one is taken.
                if (_loader != null) _loader.Unbind();
                _loader = _go1.GetOrCreateComponent<UILogicLoader>();
                _loader.Bind(this, _res_id, _add_canvas);

            }
            else
            {
                Bind2(go);
            }

        }

        /// <summary>
        /// Stage two. BindFields runs before BindChildren because it creates child logics and
        /// finally resolves their node names, which BindChild then looks up.
        /// </summary>
        private void Bind2(GameObject go)
        {
            if (_bind_state != 1)
                throw new System.Exception("already bind!, this:" + this);

            Log.LogUI("Bind2, this:{0}, _id:{1}, go:{2}", this, _go_id, go);
            _bind_state = 2;
            _go2 = go;
            BindFields();
            _listener = go.GetOrCreateComponent<UnityEngine.EventSystems.UIEventListener>();
            _listener.SetHandler(this);

            // Cleared so the cached getters fetch from the new content node and not the previous
            // one.
            _rt = null;
            _cg = null;
            _back_img = null;

			// res_id 优先于 new_go_name(废弃)
			if ( _res_id != null )
            {
                // Loaded content goes under _go1 with its local transform kept (worldPositionStays
                // false) and is made active.
                _go2.transform.SetParent( _go1.transform, false );
				_go2.SetActive( true );
			}

			BindChildren();
        }
        /// <summary>
        /// UnBind2 runs first so the state falls to 1, then stage one is cleared. With state 0
        /// nothing changes.
        /// </summary>
        protected void Unbind1()
        {
            UnBind2();
            
            if (_bind_state == 1)
            {
                _bind_state = 0;
                _go1 = null;

                if (_loader != null)
                {
                    _loader.Unbind();
                    _loader = null;
                }
            }
        }
        
        /// <summary>
        /// Children are unbound while _go2 is still set. The loader is asked to unload but is kept,
        /// so Unbind1 or the next Bind1 can unbind it.
        /// </summary>
        private void UnBind2()
        {
            if (_bind_state == 2)
            {
                UnbindChildren();
                _bind_state = 1;
                _listener.SetHandler(null);
                _listener = null;
                _go2 = null;
                _rt = null;
                _cg = null;
                _back_img = null;
				if ( _loader != null )
                {
                    _loader.Unload();
                    /*不需要 loader = null 了，会变成野孩子, 可能 go1 已经销毁，但 _loader丢失*/
                }
            }
        }

        /// <summary>
        /// Binds each registered child in list order. A child whose node is not found stays
        /// unbound.
        /// </summary>
        void BindChildren()
        {
            if(_children!=null)
            {
                for ( int i = 0; i < _children.Count;i++)
                {
                    var child = _children[i];
                    BindChild(child);
                }
            }
        }
		/// <summary>
		/// 自动填充react父控件
		/// </summary>
		void BindChild(UILogic c)
        {

            // Looks for the child's _go_id under this logic's content node, with no visibility
            // check and no error. When nothing is found, the child stays unbound and nothing is
            // loaded.
            var go = mygui_ext.FindChild(gameObject, c._go_id, false, false);
            if (go == null) return; // 优化: 不要去ui资源 !!!

            // With both a resource id and a new name, a sibling with that name is reused, or made
            // by cloning the matched node. Example: go_id "List/Slot" with new name "Slot2" binds
            // to List/Slot2, which is cloned from List/Slot the first time.
            if (c._res_id != null && c._new_go_name != null /*反射内部类型会绕过判断，依赖报错略过*/)//需要临时加载, 不能使用反射
            {
                Transform parent = go.transform.parent;
                Transform new_trans = parent.FindChild(c._new_go_name);
                if (new_trans == null)
                {
                    var new_go = UnityEngine.Object.Instantiate(go) as GameObject;
                    new_go.name = c._new_go_name;

                    new_trans = new_go.transform;
                    new_trans.SetParent(parent, false);
                }
                go = new_trans.gameObject;
            }
            c.Bind1(go);
        }

        /// <summary>
        /// Calls Unbind1 on each child, which also unbinds that child's own children first.
        /// </summary>
        private void UnbindChildren()
        {
            if (_children != null)
            {
                foreach (var c in _children)
                {
                    c.Unbind1();
                }
            }
        }

        /// <summary>
        /// Registers a weak reference only; the snapshot picks it up the next time GetAllLogics
        /// rebuilds.
        /// </summary>
        static void AddLogic(UILogic logic)
        {
            _all_logics_ref.Add(new System.WeakReference(logic));
        }

        /// <summary>
        /// Purges dead references at most every 100 seconds of game time, then always empties the
        /// snapshot so the next GetAllLogics call rebuilds it.
        /// </summary>
        static void UpdateAllLogics()
        {
            if (Time.time >= _time_clear_ref)
            {
                _time_clear_ref = Time.time + 100f;

                //
                // clear 失效
                //
                for (int i = 0; i < _all_logics_ref.Count; i++)
                {
                    var w = _all_logics_ref[i];
                    if (!w.IsAlive)
                    {
                        // After Remove, the next element moves into slot i, so i-- makes the loop
                        // check that slot again.
                        _all_logics_ref.Remove(w);
                        i--;
                    }
                }
            }
            _all_logics_tmp.Clear();
		}
		/// <summary>
		/// 不生成垃圾
		/// </summary>
		public static List<UILogic> GetAllLogics()
        {
            // Rebuilds only when the snapshot is empty, so every caller within one frame shares
            // one list. Logics made after the rebuild appear only after the next LateUpdate. When
            // no logic is alive, it rebuilds on each call.
            if (_all_logics_tmp.Count==0)
            {
                for (int i = 0; i < _all_logics_ref.Count; i++)
                {
                    var w = _all_logics_ref[i];
                    if (w.IsAlive)
                    {
                        _all_logics_tmp.Add((UILogic)w.Target);
                    }
                } 
            }
            return _all_logics_tmp;
        }
        
        /// <summary>
        /// Returns the first live logic of type T in registration order from the shared snapshot,
        /// or null.
        /// </summary>
        public static T FindLogic<T>() where T : UILogic
        {
            var all_logics = GetAllLogics();
            foreach( var l in all_logics)
            {
                if (l is T)
                    return l as T;
            }
            return default(T);
        }
        
        /// <summary>
        /// 子类声明而没有赋值的控件字段和子LOGIC字段, 按名字绑定到界面中的控件 (代码里自己赋值的控件字段不绑):
        /// 控件字段 (Component/GameObject) 取同名子节点, 子LOGIC字段用 AddChild 创建并绑定到同名子节点.
        /// 名字依次试: 字段名, 去掉前缀 "m_" 或 "_" 的名字.
        /// 没有赋值的 Control 字段取已注册的该类型 Control (ModuleBase.ModuleMap).
        /// 子LOGIC字段在 LOGIC 创建时 (面板, 绑定器, AddChild) 就递归建好, 先用字段名, 绑定时再按名字定节点; 创建时不建祖先类型的字段 (回指).
        /// </summary>
        void BindFields()
        {
            // DeclaredOnly plus the walk up BaseType visits each class level's fields once. The
            // walk stops at MyPanel2 and UILogic, so fields declared by those two are never bound.
            var flags = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly;
            for (var clazz = GetType(); clazz != null && clazz != typeof(MyPanel2) && clazz != typeof(UILogic); clazz = clazz.BaseType)
            {
                foreach (var field in clazz.GetFields(flags))
                {
                    var type = field.FieldType;
                    ModuleBase module;
                    // An unassigned, non-readonly Control field is filled from
                    // ModuleBase.ModuleMap by its exact field type. This happens whether or not
                    // the field is bound to a node below.
                    if (type.IsSubclassOf(typeof(Control)) && !field.IsInitOnly && field.GetValue(this) == null && ModuleBase.ModuleMap.TryGetValue(type, out module))
                        field.SetValue(this, module);
                    bool is_comp = type.IsSubclassOf(typeof(UnityEngine.Component)) || type == typeof(UnityEngine.GameObject);
                    // A child logic type must be concrete, not a MyPanel2 subclass, and have a
                    // parameterless constructor, because it is created with
                    // Activator.CreateInstance.
                    bool is_logic = type.IsSubclassOf(typeof(UILogic)) && !type.IsAbstract && !type.IsSubclassOf(typeof(MyPanel2))
                        && type.GetConstructor(System.Type.EmptyTypes) != null;
                    // The loop condition checks _go2, so this test runs only while the logic is
                    // unbound. A field whose type equals this logic's type, or any ancestor's
                    // type, is then not created; this stops endless recursion through the nested
                    // BindFields calls.
                    for (var p = this; p != null && _go2 == null; p = p._parent) is_logic &= p.GetType() != type;
                    if (!is_comp && !is_logic) continue;
                    // Component and GameObject fields that the declaring class assigns in its own
                    // methods are left to that code.
                    if (is_comp && IsSetByCode(field)) continue;
                    var made = field.GetValue(this) as UILogic;
                    // Skips readonly fields and fields that already hold a value. The one
                    // exception is a child logic this method created earlier (its parent is this
                    // and its _go_id is still the field name) once the logic is bound; that second
                    // pass only fixes the child's node id.
                    if (field.IsInitOnly || field.GetValue(this) != null && !(made != null && made._parent == this && made._go_id == field.Name && _go2 != null)) continue;

                    GameObject child = null;
                    string child_id = null;
                    // Tries each candidate name in order and keeps the first node found.
                    foreach (var name in GetBindNames(field.Name))
                    {
                        child = mygui_ext.FindChild(_go2, name, false, false);
                        if (child != null) { child_id = name; break; }
                    }

                    if (is_logic)
                    {
                        // Example: field "_itemList" is created with _go_id "_itemList" while
                        // unbound. At Bind2, "_itemList" is not found, "itemList" is found, and
                        // the existing child's id becomes "itemList" before BindChildren binds it.
                        var logic = made ?? (UILogic)System.Activator.CreateInstance(type);
                        logic._go_id = child_id ?? field.Name;
                        if (made != null) continue;
                        // New children are linked and stored in the field before their own
                        // BindFields, so the ancestor-type check above can see this logic through
                        // _parent.
                        logic._parent = this;
                        if (_children == null) _children = new List<UILogic>();
                        _children.Add(logic);
                        field.SetValue(this, logic);
                        logic.BindFields();
                    }
                    else if (child != null)
                    {
                        // A GameObject field takes the node itself; a component field takes the
                        // component of that exact type and stays unchanged when the node lacks it.
                        if (type == typeof(UnityEngine.GameObject)) field.SetValue(this, child);
                        else
                        {
                            var comp = child.GetComponent(type);
                            if (comp != null) field.SetValue(this, comp);
                        }
                    }
                }
            }
        }

        // 子类代码 (构造函数之外) 自己赋值的控件字段, 如 OnShow 里先判空再 FindChild 的, 不算没有赋值: 不按名字绑定
        static readonly Dictionary<System.Type, HashSet<int>> s_code_set_fields = new Dictionary<System.Type, HashSet<int>>();
        /// <summary>
        /// For each declaring type, the IL of every method on that type and its nested types is
        /// scanned once (GetMethods does not return constructors). The four-byte token after each
        /// stfld opcode is recorded, and the set is cached per type. A field counts as set by code
        /// when its metadata token is in that set.
        /// </summary>
        static bool IsSetByCode(System.Reflection.FieldInfo field)
        {
            HashSet<int> tokens;
            if (!s_code_set_fields.TryGetValue(field.DeclaringType, out tokens))
            {
                tokens = new HashSet<int>();
                var all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly;
                var types = new List<System.Type>(field.DeclaringType.GetNestedTypes(all)); // lambdas and iterators
                types.Add(field.DeclaringType);
                foreach (var t in types)
                    foreach (var m in t.GetMethods(all))
                    {
                        var body = m.GetMethodBody();
                        byte[] il = body != null ? body.GetILAsByteArray() : null;
                        // The bound i + 4 < il.Length keeps the four bytes read by ToInt32 inside
                        // the array.
                        for (int i = 0; il != null && i + 4 < il.Length; i++)
                            if (il[i] == 0x7D) tokens.Add(System.BitConverter.ToInt32(il, i + 1)); // stfld <field>
                    }
                s_code_set_fields[field.DeclaringType] = tokens;
            }
            return tokens.Contains(field.MetadataToken);
        }

        /// <summary>
        /// Examples: "m_title" yields "m_title" then "title"; "__icon" yields "__icon" then "icon";
        /// "m_" and "_" yield only themselves.
        /// </summary>
        static IEnumerable<string> GetBindNames(string field_name)
        {
            yield return field_name;
            if (field_name.StartsWith("m_") && field_name.Length > 2) yield return field_name.Substring(2);
            else if (field_name.StartsWith("_") && field_name.Length > 1) yield return field_name.TrimStart('_');
        }

        /// <summary>
        /// Called from PostTerm. Sets to null each Component and GameObject field that GetFields
        /// returns on the runtime type, unless the field carries UIDontClear. Child logic fields
        /// are not touched.
        /// </summary>
        void ClearUIResources()
        {
            var clazz = GetType();
            var fields = clazz.GetFields(System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
            foreach (var field in fields)
            {
			
				if (field.FieldType.IsSubclassOf(typeof(UnityEngine.Component)) || field.FieldType == typeof(UnityEngine.GameObject)) 
                {
                    var attrs = field.GetCustomAttributes(typeof(UIDontClear), false);
                    if (attrs.Length == 0)
                    {
                        field.SetValue(this, null);
                    }
                }
            }
        }

        #region children

		/// <summary>
		/// 
		/// 新UIlogic可以取前一个，但是不能改变绑定id！
		/// 
		/// 如果之前的id不存在，则设置, 例如 GoodsList
		/// go_id: 绑定的父控件的id, 新UIlogic可以范例前使用AddChild来取代前一个LOGIC
		/// go_name: 名字是为了确保不创建重复的UI
		/// res_id: 加载什么UI资源
		/// </summary>
		protected T AddChild<T>(string go_id, string res_id = null, string new_go_name = null) where T : UILogic, new()
		{
			if (_children == null) _children = new List<UILogic>();

			// A child of type T with the same go_id, res_id and new_go_name is returned instead of
			// making a new one, so calling this again on each show does not duplicate children.
			for (int i = 0; i < _children.Count; i++)
			{
				var c2 = _children[i] as T;
				if (c2 != null && c2._go_id == go_id && c2._res_id == res_id && c2._new_go_name == new_go_name)
				{
					return c2; // 转型为新的logic返回
				}
			}

			var child = new T();
            child._go_id = go_id;
			child._new_go_name = new_go_name;
			child._res_id = res_id;//少量logic不需要每次打开都加载资源，可以直接置null, 微信打开触屏反馈UI
			// Children made here keep their content when hidden.
			child._destroy_when_hide = false;
			child._parent = this;
			_children.Add(child);
			child.BindFields();


            // When this logic loads its own resource, new children start hidden; Bind1 applies
            // this through _init_visible.
            if (_res_id != null)//-------- 调试 加载资源
			{
				child._init_visible = false; // ！！窗口中的logic 默认不显示子ui, 需要手动绑定，这样逻辑始终可控
			}


			// Binds at once if this logic's content is already bound; otherwise BindChildren in
			// Bind2 binds the child later.
			if (gameObject != null)
            {
				BindChild(child);
			}

			if (child is MyPanel2)
			{
				throw new System.Exception("MyPanel 不可以作为孩子, type:" + child.GetType().Name);
			}

			return child;
		}
		/// <summary>
		/// ！！！ 可能index崩溃，因为event发出时可能自身logic已经去掉
		/// </summary>
		protected void ForeachLogic( Action<UILogic> callback )
        {
            // Visits this logic first and then each child subtree in list order (depth-first,
            // pre-order).
            callback(this);
            if(_children!=null)
            {
                foreach(var c in _children )
                {
                    c.ForeachLogic(callback);
                }
            }
        }

		/// <summary>
		/// UILogic 的 ResPack 会自动收集资源的, 无需覆盖
		/// </summary>
		public virtual void OnCollectDepends(ResPack pack) { }

		/// <summary>
		/// Hooks called by OnHandleEvent; id is the sender's name, or null when there is no sender.
		/// </summary>
		protected virtual void OnInitComp(string id) { }
		protected virtual void OnClick(string id) { }
		protected virtual void OnRepeat(string id) { }
		protected virtual void OnDown(string id) { }
		protected virtual void OnUp(string id, bool is_same_go) { }
		protected virtual void OnPreChange(string id) { }
		protected virtual void OnChange(string id) { }
		protected virtual void OnScrollReachEdge(string id, UnityEngine.EventSystems.MoveDirection dir) { }
		protected virtual void OnScrollStop(string id) { }
		protected virtual void OnCountDownEnd(string id) { }
		protected virtual void OnBeginDrag(string id) { }
		protected virtual void OnDrag(string id) { }
		protected virtual void OnEndDrag(string id) { }
		protected virtual void OnRectChange() { }
		#endregion

		#region Child

		/// <summary>
		/// Follows _parent to the top; a logic with no parent is its own root.
		/// </summary>
		protected UILogic GetRootLogic()
        {
            UILogic c = this;
            while (c._parent != null) c = c._parent;
            return c;
        }
        protected UILogic GetParentLogic()
        {
            return _parent;
        }
        /// <summary>
        /// Same walk as GetRootLogic, but returns null when the root is not a MyPanel2.
        /// </summary>
        protected MyPanel2 GetPanel()
        {
            UILogic c = this;
            while (c._parent != null) c = c._parent;
            return c as MyPanel2;
        }
        /// <summary>
        /// Breadth-first search from the root, so a match nearer the root wins. It uses the one
        /// static queue, cleared at the start of each call.
        /// </summary>
        protected T FindLogicInPanel<T>() where T:UILogic
        {
            UILogic root = GetRootLogic();
            s_queue.Clear();
            s_queue.Enqueue(root);
            while (s_queue.Count > 0)
            {
                var c = s_queue.Dequeue();

                if (c is T) return (T)c;
                if (c._children == null) { }
                else
                {
                    for (int i = 0; i < c._children.Count; i++)
                    {
                        s_queue.Enqueue(c._children[i]);
                    }
                }
            }
            return default(T);
        }
		static Queue<UILogic> s_queue = new Queue<UILogic>();

		#endregion
		/// <summary>
		/// 选择哪个自己
		/// </summary>
		public UILogic FindLogic(string class_name)
        {
            // A null name selects this logic. Otherwise the search compares the runtime class
            // name, depth-first and pre-order through the children.
            if (class_name == null) return this;
            if (GetType().Name == class_name) return this;
            if (_children == null) return null;
            UILogic c;
            foreach( var ui in _children )
            {
                c = ui.FindLogic(class_name);
                if (c != null) return c;
            }
            return null;
        }

        /// <summary>
        /// Handles the "LoadView" event, whose str1 is the node name. A child is matched first by
        /// its new name, then by a _go_id ending in "/" plus that name. The content is built
        /// through BuildByName, renamed, bound to the matched child if there is one, and returned
        /// to the sender through go1.
        /// </summary>
        void LoadDynView()
        {
            var go_name = _cur_event_data.str1;
			if ( IsInitOrShow )
			{
				Log.LogError( "在 OnInit/OnShow 中触发 LoadDynView 会有性能开销! 可放到 OnInitComp 中. UILogic:{0}", GetType().Name );
			}

			UILogic logic = null;
            string res_name = go_name;
            if (_children != null)
            {
                // 1. 先根据 new_go_name 找
                foreach (var c in _children)
                {
                    var c2 = (UILogic)c;
                    if (c2._new_go_name == go_name)
                    {
                        logic = c2;
                        // When matched by new name, the resource name is the file name of the
                        // child's _go_id, e.g. "ui/shop/Slot.prefab" gives "Slot".
                        res_name = System.IO.Path.GetFileNameWithoutExtension(c2._go_id);
                        break;
                    }
                }
                // 2. 再根据 go_id 找
                if (logic == null)
                {
                    var name2 = @"/" + go_name;
                    foreach (var c in _children)
                    {
                        var c2 = (UILogic)c;
                        // Example: go_name "Shop" matches a child with _go_id "Root/Shop";
                        // res_name then stays "Shop".
                        if (c2._go_id.EndsWith(name2))
                        {
                            logic = c2;
                            break;
                        }
                    }
                }
            }

            GameObject go = BuildByName(res_name);
            Log.LogUI("LoadDynView, go_name:{0}, res_name:{1}, go:{2}", go_name, res_name, go);

            if (go == null)
            {
                Log.LogError("LoadDynView failed, go_name:{0}, res_name:{1}", go_name, res_name);
            }
            else
            {
                go.name = go_name;
                if (logic != null)
                {
                    logic.Bind1(go);
                }
                _cur_event_data.go1 = go;
            }
        }

        /// <summary>
        /// Passes the request up the parent chain; a root that does not override this returns null,
        /// and LoadDynView then logs a failure.
        /// </summary>
        internal virtual GameObject BuildByName(string name)
        {
            return _parent != null ? _parent.BuildByName(name) : null;
        }
        
        /// <summary>
        /// Return true from an override to stop OnClick for that click.
        /// </summary>
        protected virtual bool ProcessDefaultClick(string id) { return false; }
        /// <summary>
        /// Set only while OnHandleEvent runs; null at any other time.
        /// </summary>
        protected UnityEngine.EventSystems.UIBehaviour _cur_sender;
        protected UnityEngine.EventSystems.UIEventData _cur_event_data;
        /// <summary>
        /// Sender and event data are kept in fields for the length of one event so
        /// TranslateClickId, HideFlagOnClick, LoadDynView and OnChange_GetToggleData can read them.
        /// Both are cleared at the end. Lifecycle, InitComp and LoadView events are handled even
        /// while hidden; all other events are dropped while not Visible.
        /// </summary>
        protected override void OnHandleEvent(UnityEngine.EventSystems.UIBehaviour sender, string type, UnityEngine.EventSystems.UIEventData eventData)
        {
            Log.LogUI("OnHandleEvent, type:{0}, go:{1}, sender:{2}, data:{3}", type, gameObject, sender, eventData);
			_cur_sender = sender;

			_cur_event_data = eventData;

            string id = sender != null ?  sender.name : null;
			switch (type)
            {
                case "OnEnable":
                case "OnDisable":
                case "OnDestroy":
					break;
				case "InitComp":
                    OnInitComp( id );
                    break;
                case "LoadView":
					LoadDynView();
					break;
                // 针对不可见状态
				default:
					if ( !Visible ) return;

					switch ( type )
					{
						case "Click":
							UISoundHelper.OnClickStart( sender );

							// Order of steps: translate the id, remove click-hide flags on the
							// sender, run default handling or else OnClick, then show any tips.
							// The sound hooks wrap all of this.
							id = TranslateClickId( id );
							HideFlagOnClick();
							if ( !ProcessDefaultClick( id ) )
							{
								OnClick( id );
							}

							if ( sender != null ) CheckShowTips( sender );
							UISoundHelper.OnClickEnd( sender );
							break;
						case "Repeat":
							OnRepeat( id );
							break;
						case "Down":
							OnDown( id );
							break;
						case "Up":
							// is_same_go is true when the pointer is released over the same object
							// it pressed.
							if ( eventData.pointerEventData.pointerPress == eventData.pointerEventData.pointerEnter )
							{
								OnUp( id, true );
							}
							else OnUp( id, false );
							break;
						case "PreChange":
							OnPreChange( id );
							break;
						case "Change":
							UISoundHelper.OnChange( sender );
							OnChange( id );
							break;
						case "ScrollMove":
							break;
						case "ScrollReachEdge":
							// For this event, the event's data value holds a MoveDirection.
							OnScrollReachEdge( id, (UnityEngine.EventSystems.MoveDirection)eventData.data );
							break;
						case "ScrollStop":
							OnScrollStop( id );
							break;
						case "CountDownEnd":
							OnCountDownEnd( id );
							break;
						case "BeginDrag":
							OnBeginDrag( id );
							break;
						case "Drag":
							OnDrag( id );
							break;
						case "EndDrag":
							OnEndDrag( id );
							break;
						case "OnRectChange":
							OnRectChange();
							break;
						default:
							Log.LogError( "Unknown event type:{0}, sender:{1}", type, sender );
							break;
					}
					break;
			}

			_cur_sender = null;
			_cur_event_data = null;
        }

		/// <summary>
		/// A click whose sender is this logic's own content node becomes "__background__". A
		/// background click whose pointer lies outside this node's rect becomes "__outside__".
		/// Other ids pass through unchanged.
		/// </summary>
		string TranslateClickId(string id )
        {
            if ( _cur_sender.gameObject == gameObject )
            {
                id = "__background__";
            }

            if ( id == "__background__" )
            {
                if ( !UnityEngine.ugui_ext.IsInRect( _cur_event_data.pointerEventData, cachedRectTransform ) )
                {
                    id = "__outside__";
                }
            }
            return id;
        }

		protected override void PostInit()
		{
			base.PostInit(); /*如果使用了 AddChild，就不要调用它了，后面回初始化孩子*/
		}

		/// <summary>
		/// After the base step, releases bound UI references through ClearUIResources.
		/// </summary>
		protected override void PostTerm()
		{
			base.PostTerm();
            ClearUIResources();
        }
		/// <summary>
		/// Refreshes flags after the base show step, since UpdateFlags does nothing while not
		/// Visible.
		/// </summary>
		protected override void PostShow()
        {
            base.PostShow();
            _visible_changed = true;
            UpdateFlags();
        }

		/// <summary>
		/// Running tasks are stopped on hide; the task group itself is kept for StartTask.
		/// </summary>
		protected override void PostHide()
		{
			base.PostHide();
            StopTasks();
            _visible_changed = true;
		}
        /// <summary>
        /// Drives this logic's task group on each update pass.
        /// </summary>
        protected override void PostUpdate()
        {
            base.PostUpdate();
            _UpdateTasks();
        }

        /// <summary>
        /// Toggle.CheckedChange 触发的时候, OnChange_状态可能为 false, 所以要通过 Toggle找它的 GameData
        /// </summary>
        protected object OnChange_GetToggleData()
        {
            object data = null;

            // Returns the data attached to the Toggle in the current event's item, or null when
            // the item is not a Toggle.
            var toggle = _cur_event_data.item as UnityEngine.UI.Toggle;
            if (toggle != null)
            {
                data = toggle.GetData();
            }
            return data;
        }

        // 在该Logic 最后LateUpdate
        public static void LateUpdate()
        {
            // Meant to run once per frame after the logics update: it raises VisibleChangeEvent at
            // most once and resets the GetAllLogics snapshot.
            if (_visible_changed)
            {
                _visible_changed = false;
                if (VisibleChangeEvent != null) VisibleChangeEvent.Invoke();
            }
            UpdateAllLogics();
        }
        
        protected bool IsFuncOpen(int func_id)
        {
            return GetFuncOpenHandler(func_id);
        }
        /// <summary>
        /// Shows or hides node comp_id according to the function state and returns that state; a
        /// missing node is logged by SetActive.
        /// </summary>
        protected bool SetFuncOpen(string comp_id, int func_id)
        {
            var ret = IsFuncOpen(func_id);
            SetActive(comp_id, ret);
            return ret;
        }

        // [check_visible 仅仅对子ui生效，父ui依旧生效时，检查才会生效，应该用localvisible]

        // find_child 子节点使用 name搜索，roots!!!
        public GameObject FindChild(string id, bool check_visible = false, bool raise_error = true)
        {
            // Searches only under the content node. While unbound, it returns null and logs only
            // when raise_error is true.
            var go = gameObject;
            if (go == null)
            {
                if (raise_error)
                    Log.LogError("FindChild, go is null! this:{0}, LocalVisible:{1}, Visible:{2}", this, LocalVisible, Visible);
                return null;
            }
            return mygui_ext.FindChild(go, id, check_visible, raise_error);
        }
        public T FindChild<T>(string id, bool check_visible = false, bool raise_error = true) where T:UnityEngine.Component
        {
            // Unity's bool conversion on go treats a destroyed object as missing, as well as null.
            var go = FindChild(id, check_visible, raise_error);
            return go ? go.GetComponent<T>() : default(T);
        }
        // 子节点 RawImage 的贴图
        public UnityEngine.Texture GetImage(string id)
        {
            // Silent lookup: a missing node or RawImage gives null without logging.
            var img = FindChild<UnityEngine.UI.RawImage>(id, false, false);
            return img ? img.texture : null;
        }
        // 组件必须自己拥有
        public void SetActive(string id, bool active)
        {
            // Uses the default raise_error, so a missing node is logged before nothing happens.
            var go = FindChild(id);
            if (go) go.SetActive(active);
        }

        public string GetText(string id)
        {
            // Goes to mygui_ext.FindChild directly with gameObject, skipping the unbound check in
            // FindChild.
            var go = mygui_ext.FindChild(gameObject, id);
            return go ? go.GetText() : null;
        }
        public void SetText(string id, string value)
        {
            var go = mygui_ext.FindChild(gameObject, id);
            if (go) go.SetText(value);
        }
        public void SetTextAndActive(string id, string value)
        {
            var go = mygui_ext.FindChild(gameObject, id);
            if (go) go.SetTextAndActive(value);
        }

        #region ShowTips

        /// <summary>
        /// Raised by ShowTips, with the tips object found on a clicked sender.
        /// </summary>
        public static event Action<object> ShowTipsEvent;
        public static event Action VisibleChangeEvent;

        /// <summary>
        /// Runs after the click handler; nothing happens when the sender has no tips.
        /// </summary>
        void CheckShowTips(UnityEngine.EventSystems.UIBehaviour sender)
        {
            object tips = sender.FindTips();
            if (tips != null)
            {
                ShowTips(tips);
            }
        }
        
        public static void ShowTips(object tips)
        {
            if (ShowTipsEvent != null)
            {
                ShowTipsEvent.Invoke(tips);
            }
        }
        #endregion
        
        #region 红点

        /// <summary>
        /// A flag object shown in the UI. time holds the pass number of the last UpdateFlags that
        /// still wanted it.
        /// </summary>
        class Flag
        {
            public FlagInfo info;
            public GameObject target_go;
            public GameObject flag_go;
            public int time;
            public void Destroy()
            {
                if (flag_go) GameObject.Destroy(flag_go);
            }
            /// <summary>
            /// Valid only while both objects exist, the target keeps the expected name, and type
            /// and param both equal the new entry's. Otherwise UpdateFlags builds a fresh flag.
            /// </summary>
            public bool IsValid(FlagInfo info2)
            {
                if (flag_go == null) return false;
                if (target_go == null) return false;
                if (target_go.name != info.go_name) return false;    // go name不同
                if (info.go_name != info2.go_name) return false;    // go name不同
                if (info.type != info2.type) return false;          // 类型不同
                if ((info.param==null) !=  (info2.param == null)) return false;   // 参数都不为空
                if (info.param != null && !info.param.Equals(info2.param)) return false;// 必须相同
                return true;
            }
        }
        /// <summary>
        /// Keyed by logic class name, the text before the first '/'. Example: "BagPanel/btn_sort"
        /// is stored under "BagPanel" with go_name "btn_sort"; an id with no '/' goes under "".
        /// </summary>
        static Dictionary<string, List<FlagInfo>> _all_flags = new Dictionary<string, List<FlagInfo>>();
        List<Flag> _added_flags;
        /// <summary>
        /// Pass counter for the mark-and-sweep in UpdateFlags.
        /// </summary>
        int _flag_time;

        /// <summary>
        /// 逗号判断相对路径 /根路径
        /// </summary>
        public static void ResetFlags() { _all_flags.Clear(); }
        /// <summary>
        /// Splits at the first '/', so "ShopPanel/tab/item" gives class "ShopPanel" and node
        /// "tab/item". An entry with the same node name is replaced, then every live logic of that
        /// class refreshes its flags.
        /// </summary>
        public static void AddFlag(string id, FlagType type = FlagType.RedDot, object param = null, bool click_hide = false, float offx = 0, float offy = 0)
        {
            int dot = id.IndexOf('/');
            var logic_name = dot < 0 ? "" : id.Substring(0, dot);
            var go_name = id.Substring(dot + 1);

            List<FlagInfo> list;
            if (!_all_flags.TryGetValue(logic_name, out list))
            {
                list = new List<FlagInfo>();
                _all_flags.Add(logic_name, list);
            }
            else
            {
                RemoveFlagList(list, go_name, false/*remove_all*/);
            }
            var info = new FlagInfo() { id = id, go_name = go_name, type = type, param = param , click_hide=click_hide };
            info.offset = new Vector2(offx, offy);

            list.Add(info);
            UpdateFlagUI(logic_name);
        }
        /// <summary>
        /// Removes the single entry whose node name matches exactly. Exceptions are logged, not
        /// thrown.
        /// </summary>
        public static void RemoveFlag(string id , bool update_ui)
        {
            try
            {
                RemoveFlags(id, false, update_ui);
            }
            catch (System.Exception e)
            {
                Log.LogError("RemoveFlag, id:{0}, e:{1}", id, e);
            }
        }
        public static void RemoveFlag(string id)
        {
            RemoveFlag(id, true);
        }
        /// <summary>
        /// Removes every entry in that class whose node name starts with the part after the first
        /// '/', then refreshes.
        /// </summary>
        public static void RemoveFlagsAll(string id_prefix)
        {
            try
            {
                RemoveFlags(id_prefix, true, true);
            }
            catch (System.Exception e)
            {
                Log.LogError("RemoveFlagsAll, id_prefix{0}, e:{1}", id_prefix, e);
            }
        }

        /// <summary>
        /// The UI is refreshed only when something was removed and update_ui is true.
        /// </summary>
        static void RemoveFlags(string id, bool remove_all, bool update_ui)
        {
            int dot = id.IndexOf('/');
            var logic_name = dot < 0 ? "" : id.Substring(0, dot);
            var go_name = id.Substring(dot + 1);

            List<FlagInfo> list;
            if (!_all_flags.TryGetValue(logic_name, out list))
            {
                // 不会找到，因为可能由 UILogic.UpdateFlags 调用
            }
            else
            {
                if (!RemoveFlagList(list,  go_name, remove_all))
                {
                    return;
                }
                if(update_ui)
                {
                    UpdateFlagUI(logic_name);
                }
            }

        }
        public static bool HasFlag(string id)
        {
            return GetFlagInfo(id) != null ;
        }
        /// <summary>
        /// Looks up the entry with the exact node name under the class key; null when either the
        /// key or the entry is missing.
        /// </summary>
        public static FlagInfo GetFlagInfo( string id )
        {
			int dot = id.IndexOf( '/' );
			var logic_name = dot < 0 ? "" : id.Substring( 0, dot );
			var go_name = id.Substring( dot + 1 );

			List<FlagInfo> list;
			if ( !_all_flags.TryGetValue( logic_name, out list ) )
			{
				return null;
			}

			return list.Find( x => x.go_name == go_name );
		}

        /// <summary>
        /// With remove_all, every entry whose name has go_name as a prefix is removed; otherwise
        /// only the first exact match. Returns whether anything was removed.
        /// </summary>
        static bool RemoveFlagList(List<FlagInfo> list, string go_name, bool remove_all)
        {
            if (remove_all)
            {
                int count = list.RemoveAll(x => x.go_name.StartsWith(go_name));
                return count > 0;
            }
            else
            {
                var info = list.Find(x => x.go_name == go_name);
                if (info != null)
                {
                    list.Remove(info);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Matches by exact runtime class name, so a subclass with another name does not receive
        /// its base class's flags.
        /// </summary>
        static void UpdateFlagUI(string logic_name)
        {
            // 先 Reset, 后 Update. 避免 Flag temp 被销毁
            var all_logic = GetAllLogics();
            for (int i = 0; i < all_logic.Count; i++)
            {
                var l = all_logic[i] as UILogic;

                if (l.GetType().Name == logic_name)
                {
                    l.UpdateFlags();
                }
            }
        }

        /// <summary>
        /// Builds the flag at the top-right of its target with the entry's offset. ignoreLayout
        /// keeps layout groups on the target from placing it, and the image takes no raycasts, so
        /// clicks reach the target.
        /// </summary>
        static GameObject CreateFlagObj(FlagInfo info)
        {
            var go = new GameObject("flag", typeof(RectTransform));
            go.AlignTopRight(info.offset);

            // 添加状态来销毁自身
            var ts = go.AddComponent<UnityEngine.EventSystems.UIState>();
            ts.ignoreLayout = true;

            // 添加flag背景
            var img = go.AddComponent<UnityEngine.UI.Image>();
            var res_id = GetFlagSpriteId(info.type);
            img.sprite = UIResPool.instance.SpriteFromId(img, res_id);
            img.raycastType = UnityEngine.UI.RaycastType.None;
            img.SetNativeSize();

            if (info.type == FlagType.RedDotNumber)
            {
                var go2 = new GameObject("number", typeof(RectTransform));
                go2.transform.SetParent(go.transform, false);
                go2.AlignCenter();
                // For RedDotNumber, the param text is shown, so that type needs a non-null param.
                go2.AddText(info.param.ToString(), 20, UnityEngine.UI.TextStyleId.Flag, UnityEngine.TextAnchor.MiddleCenter);
            }
            return go;
        }

        static string GetFlagSpriteId(FlagType type)
        {
            // Types without a case give a null sprite id.
            switch (type)
            {
                case FlagType.RedDot: return "common/flag_red_dot";
                case FlagType.RedDotNumber: return "common/flag_red_number";
                case FlagType.Full: return "common/flag_full";
                case FlagType.New: return "common/icon_new";
                default: return null;
            }
        }

        // 某个红点控件，不是logic控件，不是通用的go
        public static void FindVisibleNodes(string id, List<GameObject> list)
        {
            // For each live, Visible, canvas-enabled logic of the class, adds the named node when
            // FindChild finds it with check_visible set and it is active in the hierarchy.
            int dot = id.IndexOf('/');
            var logic_name = dot < 0 ? "" : id.Substring(0, dot);
            var go_name = id.Substring(dot + 1);
            var logics = GetAllLogics();
            for (int i = 0; i < logics.Count ; i++)
            {
                var l = logics[i];
                if (l.GetType().Name != logic_name) continue;

                if (!l.Visible) continue;       // ! "窗口显示时，检查它（与它的孩子）有没有需要设置红点的go
                if (!l.IsCanvasEnabled) continue;

                var go = l.FindChild(go_name, true, false);
                if (go == null) continue; // id没找到对应的控件
                if (!go.activeInHierarchy) continue;
                list.Add(go);
            }
        }

        /// <summary>
        /// 只有 UIPanel, 或者 子UILogic 才可以红点
        /// </summary>
		protected void UpdateFlags()
		{
			// Gets this class's entries, which ModifyFlags may change first. While not Visible, it
			// stops there and leaves any existing flag objects as they are.
			var name = GetType().Name;
			List<FlagInfo> list;
			_all_flags.TryGetValue( name, out list );
			ModifyFlags( list );

			// 如果界面不可见，就不需要设置了
			if ( !Visible ) return;

			// Logs the error but still shows the flags.
			if ( list != null && list.Count > 0 && name == "MainUIPanel" ) Log.LogError( "MainUIPanel 不允许添加红点" );

			if ( list == null || list.Count == 0 )
			{
				// RemoveAllFlags
				if ( _added_flags != null )
				{
					foreach ( var f in _added_flags )
					{
						f.Destroy();
					}
					_added_flags = null;
				}
			}
			else
			{
				if ( _added_flags == null ) _added_flags = new List<Flag>();

				// Mark and sweep: each wanted entry reuses or creates a flag and stamps this pass
				// number, then unstamped flags are destroyed. Example: flags A and B shown, list
				// now B and C; B is kept, C is created, A is destroyed.
				_flag_time++;
				for ( int i = 0; i < list.Count; i++ )
				{
					var info = list[i];
					var f = _added_flags.Find( x => x.info.go_name == info.go_name );
					if ( f == null || !f.IsValid( info ) )
					{
						// Returns null when the target node is missing, so that entry is skipped
						// this pass and tried again on the next refresh.
						f = AddFlag( info );
						if ( f == null )
						{
							// 没找到倒挂节点
							continue;
						}
						_added_flags.Add( f );
					}
					f.time = _flag_time;
				}
				// 删除多余的 Flag
				for ( int i = 0; i < _added_flags.Count; i++ )
				{
					var f = _added_flags[i];
					if ( f.time != _flag_time )
					{
						f.Destroy();
						_added_flags.Remove( f );
						i--;
					}
				}
			}
		}
        /// <summary>
        /// The target is found under the content node without logging. The flag is handed to the
        /// target's UIState, so the target needs that component.
        /// </summary>
        Flag AddFlag(FlagInfo info)
        {
            var target_go = FindChild(info.go_name, false, false);
            if (target_go == null) return null;

            var flag = CreateFlagObj(info);
            flag.transform.SetParent(target_go.transform, false);

            // 添加状态来销毁自身
            var ts = target_go.GetComponent<UnityEngine.EventSystems.UIState>();
            ts.AddTmpGo(flag);

            return new Flag() { info = info, target_go = target_go, flag_go = flag };
        }
        /// <summary>
        /// Destroys click-hide flags on the clicked node and removes their entries without a UI
        /// refresh, since the objects are already gone.
        /// </summary>
        void HideFlagOnClick()
        {
            if (_added_flags == null) return;

            var btn_go = _cur_sender.gameObject as GameObject;
            for (int i = 0; i < _added_flags.Count; i++)
            {
                var f = _added_flags[i];
                if(f.info.click_hide && f.target_go==btn_go)
                {
                    f.Destroy();
                    _added_flags.Remove(f);
                    UILogic.RemoveFlag(f.info.id, false);
                    i--;
                }
            }
        }

        /// <summary>
        /// MainUIPanel 不允许添加红点
        /// </summary>
		protected virtual void ModifyFlags(List<FlagInfo> list) 
        {
        }
        #endregion

        #region preload

        /// <summary>
        /// Only one pack at a time: Preload does nothing while this is set, until ClearPreload.
        /// </summary>
        static PreloadResPack _preload_pack;

        /// <summary>
        /// Skipped on low-memory quality. Resource ids become "ui_" plus the lowercased file name,
        /// e.g. "UI/Bag/BagPanel.prefab" gives "ui_bagpanel". The pack's CheckLoad then runs as a
        /// task.
        /// </summary>
        public static void Preload()
        {
			if ( QualityUtils.IsLowMem ) return;

            if (_preload_pack != null) return;
            var pack = _preload_pack = new PreloadResPack();

            var s = new System.Text.StringBuilder();
            s.AppendFormat("UILogic.DoPreload\n");
            var all_logics = UILogic.GetAllLogics();
            foreach( var l in all_logics )
            {
                if (!l.need_preload) continue;

                l.OnCollectDepends(pack);
                
                var res_id = l.GetSelfResId();
                if (res_id != null)
                {
                    var res_id2 = "ui_" + System.IO.Path.GetFileNameWithoutExtension(res_id).ToLower();
                    pack.AddItems(res_id2);
                }

                s.AppendFormat("  logic:{0}, res_id:{1}\n", l.GetType().Name, res_id);
            }
            s.AppendFormat("  names:{0}\n", string.Join(", ", pack.GetNames().ToArray()) );
            Log.LogInfo(s.ToString());
            Task.Run( pack.CheckLoad() );
        }
        /// <summary>
        /// Adds usage only while a preload pack exists, under the entry "UILogic.Preload".
        /// </summary>
        public static void CollectResUse(resource.ResUseMap map)
        { 
            if (_preload_pack != null)
            {
                var use = map.GetOrCreate("UILogic.Preload");
                _preload_pack.CollectResUse(use);
            }
        }
        public static List<string> GetPreloadNames()
        {
            // Null when no preload pack is held.
            return _preload_pack != null? _preload_pack.GetNames() : null;
        }

        public static void ClearPreload()
        {
            _preload_pack = null;
        }

        /// <summary>
        /// Override to report another resource id for Preload and GetBelongResId.
        /// </summary>
        protected virtual string GetSelfResId() { return _res_id; }
        /// <summary>异步加载时要用的资源 (包名, 节点名, 类型); null 表示按 res id 加载</summary>
        protected virtual AssetInfo OnGetResAsync() { return null; }

        /// <summary>
        /// 获取最上层的ui资源 例如 GoodsIcon返回 PackBag的资源
        /// </summary>
        public string GetBelongResId()
        {
            // Walks from this logic up the parents and returns the first resource id as a
            // lowercased file name. Example: a child without one under a parent with
            // "UI/PackBag.prefab" gives "packbag".
            for(var parent = this; parent!=null;parent = parent._parent)
            {
                var res_id = parent.GetSelfResId();
                if (res_id != null)
                {
                    return System.IO.Path.GetFileNameWithoutExtension(res_id).ToLower();
                }
            }
            return null;
        }
        #endregion

        #region task

        /// <summary>
        /// Created on the first StartTask, updated in PostUpdate, and stopped in PostHide.
        /// </summary>
        TaskGroup _tasks; // _UpdateTask, _StopTask, StartTask 用于实现r动态ui特效. 类似Image.raycastTargt会造成volume_pass
        protected void StopTasks()
        {
            if (_tasks != null)
                _tasks.Stop();
        }
        private void _UpdateTasks()
        {
            if (_tasks != null)
                _tasks.Update();
        }
        /// <summary>
        /// Creates the group on first use; naming and replacement rules belong to
        /// TaskGroup.AddTask.
        /// </summary>
        protected Task StartTask(string name, IEnumerator fn)
        {
            if (_tasks == null)
                _tasks = new TaskGroup();

            var task = _tasks.AddTask(name, fn);
            return task;
        }
        protected Task GetTask(string name)
        {
            if (_tasks == null)
                return null;
            // Looks up by name in the group; null when no task has been started yet.
            return _tasks.GetTask(name, false);
        }
        protected bool IsTaskRuning(string name)
        {
            var inst = GetTask(name);
            return inst != null && inst.IsRunning;
        }
        protected void StopTask(string name)
        {
            var inst = GetTask(name);
            if (inst != null)
                inst.Stop();
        }
        #endregion

        #region specialEffects
        // 特效放在目标的原点
        public SimpleEffect PlayEffect(string res_id, GameObject target_go)
        {
            return PlayEffect(res_id, target_go, Vector2.zero);
        }
        public SimpleEffect PlayEffect(string res_id, GameObject target_go, Vector2 local_pos, float duration = 5.0f, int z = -5)
        {
            return PlayEffect(res_id, target_go, local_pos, duration, z, 0f);
        }
        /// <summary>
        /// z goes into the position's z component. A null target falls back to this logic's content
        /// node; with neither, an error is logged and null returned.
        /// </summary>
        public SimpleEffect PlayEffect(string res_id, GameObject target_go, Vector2 local_pos, float duration, int z, float wait)
        {
            var local_pos2 = (Vector3)local_pos;
            local_pos2.z = z;
            if (target_go == null)
            {
                target_go = gameObject;
                if (target_go == null)
                {
                    Log.LogError("PlayEffect, target_go 为空!");
                    return null;
                }
            }
            var simple_effect = BaseApp.simpleEffect.AddEffect(res_id, local_pos2, wait, duration, null, target_go.transform, null, true, false);

            return simple_effect;
        }
        public void ClearEffect(GameObject target_go)
        {
            // Expects a non-null target, since its transform is read directly.
            BaseApp.simpleEffect.ClearEffect(target_go.transform);
        }
        #endregion
        
        protected void FlashIcon(GameObject go, bool flash,  float duration = 1f)
        {
            // Only a direct child named "flash_icon" with a CanvasRenderer is used; otherwise
            // nothing happens.
            var tran = go.transform.FindChild("flash_icon");

            if (tran != null)
            {
                CanvasRenderer render = tran.GetComponent<CanvasRenderer>();

                if (render != null)
                {
                    // The task name is built from the node name, so turning a flash off stops the
                    // task that turning it on started, then hides the icon with alpha 0.
                    var task_name = "FlashIcon_" + go.name;
                    if (flash)
                    {
                        StartTask( task_name, TweenUtils.FlashCanvasRender(render, duration) );
                    }
                    else
                    {
                        StopTask(task_name);
                        render.SetAlpha(0);
                    }
                    
                }
            }
        }


        /// <summary>
        /// Defaults to this logic's own node and its default clip. A missing or inactive node, or a
        /// node without an animation, is logged and skipped.
        /// </summary>
        protected void PlayAnim(string go_name = null, string anim_name = null)
        {
            GameObject go = gameObject;
            
            if (!string.IsNullOrEmpty(go_name))
            {
                go = FindChild(go_name, false, true);
            }
            if (go == null || !go.activeInHierarchy)
            {
                Log.LogError("PlayAnim, invalid go! go:{0}", go);
                return;
            }
            var anim = go.animation;
            if (anim == null)
            {
                Log.LogError("PlayAnim, cant find animation!, go:{0}", go);
                return;
            }
            
            if (string.IsNullOrEmpty(anim_name))
            {
                anim.Play();
            }
            else
            {
                anim.Play(anim_name);
            }
        }
        
        // alpha
        public void SetAlpha(float alpha)
        {
            // Going through cachedCanvasGroup adds a CanvasGroup if missing, so the alpha applies
            // to the whole subtree.
            var cg = cachedCanvasGroup; // 有游动ui时，相当于 visible=false, 否则 alpha=0
            if (cg != null)
            {
                cg.alpha = alpha;
            }
        }
    }

}
