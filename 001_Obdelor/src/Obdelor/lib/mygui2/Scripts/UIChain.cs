/*
 * Keeps every shown panel canvas in one list sorted by depth, bottom first, and derives draw
 * order, raycast priority, alpha and the scene-hide state from that order. Init must run first: it
 * creates the UI camera, the root transform, the event system and a prototype canvas that later
 * canvases are cloned from. ShowPanel and HidePanel change the list, then call UpdateOrders and
 * UpdateAlpha, which walk it from the top down. UpdateAlpha raises HideSceneChangeEvent when the
 * scene-hide state flips, and pointer-down handling finds panels through the PanelInfoBehaviour on
 * each canvas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace mygui2
{
	public static class UIChain
	{
		static int _layer;
		static Vector3 _root_pos;
		static Vector3 _hide_pos;
		static bool _hide_scene;
		static bool _hide_ui;
		static List<PanelInfo> _list;
		static Camera _camera;
		static RectTransform _panel_root;
		static EventSystem _esys;
		static PanelInfo _panel_info_seed;

		static public int Layer { get { return _layer; } }
		static public Vector3 RootPos { get { return _root_pos; } }
		static public Vector3 HidePos { get { return _hide_pos; } }
		static public bool HideScene { get { return _hide_scene; } }
		static public List<PanelInfo> PanelList { get { return _list; } }

		static public Camera RootCamera { get { return _camera; } }
		static public RectTransform PanelRoot { get { return _panel_root; } }
		static public EventSystem EventSystem { get { return _esys; } }

		static public void Init()
		{
			_layer = LayerMask.NameToLayer("UI");
			// The UI camera sits far from the scene origin at y -5000; HidePos lies 1000 units
			// behind it along -z.
			_root_pos = new Vector3(0, -5000, 0);
			_hide_pos = _root_pos + Vector3.back * 1000;

			_list = new List<PanelInfo>();
			CreateCamera();
			CreatePanelRoot();
			CreateEventSystem();

			// 创建一个空显示单元，用于给其他界面提供显示结构
			_panel_info_seed = CreatePanelInfo("EmptyPanel", new EmptyPanel());

			PointerInputModule.OnPointerDownEvent += OnPointerDown;
		}

		static void CreateCamera()
		{
			//摄像机
			GameObject go = new GameObject("UI Camera");
			go.transform.position = _root_pos;

			_camera = go.AddComponent<Camera>();
			_camera.cullingMask = -1; //对所有显示的层做渲染
			_camera.clearFlags = CameraClearFlags.Depth;
			// Depth 100 draws this camera after cameras with lower depth, and clearing only depth
			// keeps their image beneath the UI.
			_camera.depth = 100;
			_camera.nearClipPlane = 10;
			// UpdateOrders places the n-th panel from the top at distance 100·n for thickness 1,
			// so a far plane of 3000 spans 30 such panels.
			_camera.farClipPlane = 3000;
			_camera.orthographic = true;
			_camera.orthographicSize = 1;
		}

		static void CreatePanelRoot()
		{
			GameObject go = new GameObject("UI Root", typeof(RectTransform));
			go.layer = _layer;
			_panel_root = go.transform as RectTransform;
		}

		// android EventSystem -> StandaloneInputModule + TouchInputModule
		// http://forum.unity3d.com/threads/event-system-hybrid-touch-mouse-input.272182/#post-1928334
		static void CreateEventSystem()
		{
			GameObject go = new GameObject("UI EventSystem");
			_esys = go.AddComponent<EventSystem>();
			_esys.pixelDragThreshold = GUIScale.Scale(5); //5px ~ 10px
			go.AddComponent<StandaloneInputModule>();
			go.AddComponent<TouchInputModule>();
		}

		static public PanelInfo CreatePanelInfo(string name, IPanel panel)
		{
			GameObject go;
			Canvas canvas;
			string go_name = name + " canvas";
			// Before Init sets the seed, a canvas is built from scratch. After that, the seed's
			// GameObject is cloned, which copies its render settings and components.
			if (_panel_info_seed != null)
			{
				// 复制原型, 减少零散开销
				go = UnityEngine.Object.Instantiate(_panel_info_seed.go) as GameObject;
				go.name = go_name;
				canvas = go.GetComponent<Canvas>();
			}
			else
			{
				go = new GameObject(go_name, typeof(RectTransform));
				go.layer = _layer;
				canvas = go.AddComponent<Canvas>();
				canvas.renderMode = RenderMode.ScreenSpaceCamera;
				canvas.worldCamera = _camera;
				canvas.planeDistance = 10;
				canvas.pixelPerfect = false;
			}

			RectTransform rectTransform = go.transform as RectTransform;

			//----
			CanvasScaler scaler = go.GetOrCreateComponent<CanvasScaler>();

			CanvasGroup group = go.GetOrCreateComponent<CanvasGroup>();

			GraphicRaycaster ray = go.GetOrCreateComponent<GraphicRaycaster>();
			ray.enabled = panel.mouseEnabled;

			UIState state = go.GetComponent<UIState>();

			// info
			PanelInfo info = new PanelInfo
			{
				go = go,
				rt = rectTransform,
				canvas = canvas,
				group = group,
				scaler = scaler,
				ray = ray,
				panel = panel
			};

			// 把 info 塞进组件
			PanelInfoBehaviour behaviour = go.GetOrCreateComponent<PanelInfoBehaviour>();
			behaviour.info = info;
			return info;
		}

		static PanelInfo FindInfoByGo(GameObject go)
		{
			if (go == null) return null;
			PanelInfoBehaviour behaviour = go.GetComponentInParentEx<PanelInfoBehaviour>();
			if (behaviour == null) return null;
			return behaviour.info;
		}

		/// <summary>
		/// Turning the UI off disables the camera and recomputes alpha, which also forces the
		/// scene-hide state to false.
		/// </summary>
		static public bool HideUI
		{
			get { return _hide_ui; }
			set
			{
				if (_hide_ui != value)
				{
					_hide_ui = value;
					_camera.enabled = !_hide_ui;
					UpdateAlpha();
				}
			}
		}

		/// <summary>
		/// Walks from the top panel down, adding thickness·100 to the plane distance, so higher
		/// panels sit nearer the camera. For example, three thickness-1 panels get 100 (top), 200
		/// and 300 (bottom), and raycast priorities 1, 2 and 3.
		/// </summary>
		static public void UpdateOrders()
		{
			float plane_distance = 0f;

			int total = _list.Count;
			for (int i = total - 1; i >= 0; i--)
			{
				PanelInfo info = _list[i];
				IPanel panel = info.panel;
				Canvas canvas = info.canvas;
				RectTransform rect = info.rt;

				float sub = panel.thickness * 100f;
				plane_distance += sub;

				canvas.planeDistance = plane_distance;

				Vector3 vv = rect.localPosition;
				vv.z = plane_distance;
				rect.localPosition = vv;

				info.rt.SetSiblingIndexIfNeed(i);

				info.ray.priority = total - i;
			}
		}

		/// <summary>
		/// Re-inserts a listed panel so a changed depth takes effect; panels that aren't listed are
		/// ignored.
		/// </summary>
		static public void UpdateOrder(PanelInfo info)
		{
			if (_list.Remove(info))
			{
				AddToList(info);
				UpdateOrders();
			}
		}

		/// <summary>
		/// Walks top-down carrying cur_alpha, the share of visibility left for panels below. Each
		/// panel shows selfAlpha times that share unless ignore_hide_ui is set. A HideUI panel then
		/// removes hideAlpha of the share. For example, a top panel with selfAlpha 1, HideUI and
		/// hideAlpha 0.5 leaves 0.5, so a panel below it with selfAlpha 0.8 shows at 0.4.
		/// </summary>
		static public void UpdateAlpha()
		{
			float cur_alpha = 1f;
			bool cur_hide_scene = false;

			int total = _list.Count;
			for (int i = total - 1; i >= 0; i--)
			{
				PanelInfo pi = _list[i];
				IPanel p = pi.panel;
				float s = Mathf.Clamp01(p.selfAlpha);
				float o = cur_alpha * s;
				if (p.ignore_hide_ui)
					o = s;

				// Near-opaque values snap to exactly 1, so the o == 1f scene-hide test below isn't
				// defeated by float error.
				if (o > 0.999f)
					o = 1f;

				pi.group.alpha = o;
				// A canvas at zero alpha stops rendering. Rays stay enabled while any self alpha
				// remains, but input is allowed only when the panel itself is fully opaque.
				pi.canvas.enabled = (o > 0);
				pi.ray.enabled = p.mouseEnabled && s > 0;
				pi.ray.can_input = p.mouseEnabled && s >= 1;

				HideFlag hf = p.hideFlag;
				if (hf != HideFlag.None)
				{
					float h = Mathf.Clamp01(p.hideAlpha);
					if (h > 0)
					{
						if ((hf & HideFlag.HideUI) != 0)
						{
							float df = cur_alpha * h;
							cur_alpha -= df;
							// Tiny leftovers clamp to 0, so panels below get alpha 0 and their
							// canvases are disabled.
							if (cur_alpha < 0.001f)
								cur_alpha = 0f;
						}

						// Only a HideScene panel with hideAlpha 1 hides the scene. It must be
						// shown at alpha 1, or, with HideScene_IgnoreUpPanels, be opaque itself
						// even if panels above dimmed it.
						if ((hf & HideFlag.HideScene) != 0 && h == 1)
						{
							if (o == 1f)
								cur_hide_scene = true;
							else if (s == 1f && (hf & HideFlag.HideScene_IgnoreUpPanels) != 0)
								cur_hide_scene = true;
						}
					}
				}
			}

			// While the whole UI is hidden, the scene is never reported hidden.
			if (_hide_ui)
				cur_hide_scene = false;

			if (cur_hide_scene != _hide_scene)
			{
				_hide_scene = cur_hide_scene;
				if (HideSceneChangeEvent != null)
					HideSceneChangeEvent();
			}
		}

		static public void UpdateAlpha(PanelInfo info)
		{
			if (_list.Contains(info))
				UpdateAlpha();
		}

		/// <summary>
		/// Acts only on listed panels. Without destroy, the canvas is disabled and detached from
		/// the root but kept for a later ShowPanel.
		/// </summary>
		static public void HidePanel(PanelInfo info, bool destroy)
		{
			if (_list.Remove(info))
			{
				GameObject go = info.go;
				if (go != null)
				{
					if (destroy)
					{
						UnityEngine.Object.Destroy(go);
					}
					else
					{
						info.canvas.enabled = false;
						go.transform.SetParent(null, true);
					}
				}

				UpdateAlpha();
			}
		}

		static public void ShowPanel(PanelInfo info)
		{
			// Removing first makes ShowPanel on an already-listed panel move it to its depth slot
			// instead of listing it twice.
			HidePanel(info, false);

			AddToList(info);

			info.rt.SetParent(_panel_root, true);
			UpdateOrders();
			UpdateAlpha();
		}

		/// <summary>
		/// Scans from the top for the first panel whose depth is not above the new one and inserts
		/// just after it, so equal depths stack newest on top. For example, depths [1000, 3000,
		/// 5000] plus a new 3000 insert at index 2.
		/// </summary>
		static void AddToList(PanelInfo info)
		{
			int depth = info.panel.depth;
			int total = _list.Count;
			int index = total - 1;
			for (; index >= 0; index--)
			{
				int other_depth = _list[index].panel.depth;
				if (depth >= other_depth)
					break;
			}
			index++;
			_list.Insert(index, info);
		}

		/// <summary>
		/// 忽略透明度，从顶向下查找第一个界面，且满足：(1)开启button交互，(2)模态或者隐藏UI
		/// </summary>
		static public IPanel FindTopOnlyActive()
		{
			for (int i = _list.Count - 1; i >= 0; i--)
			{
				PanelInfo pi = _list[i];
				if (IsTopOnlyActiveSelf(pi))
					return pi.panel;
			}
			return null;
		}

		/// <summary>
		/// A panel blocks those below when its canvas is on and it is Modal or has the HideUI flag;
		/// alpha is not checked.
		/// </summary>
		static bool IsTopOnlyActiveSelf(PanelInfo info)
		{
			if (info.canvas.enabled == false)
				return false;

			IPanel p = info.panel;
			ShowMode sm = p.showMode;
			if (sm == ShowMode.Modal)
				return true;

			HideFlag hf = p.hideFlag;
			if ((hf & HideFlag.HideUI) != 0)
				return true;

			return false;
		}

		/// <summary>
		/// IsTopActive_ret records the outcome: 1 null panel, 2 no info, 3 not listed, 4 canvas
		/// off, 5 a blocking panel lies above, 0 success.
		/// </summary>
		static public bool IsTopActive(IPanel p)
		{
			if (p == null)
			{
				IsTopActive_ret = 1;
				return false;
			}

			PanelInfo pi = p.info;
			if (pi == null)
			{
				IsTopActive_ret = 2;
				return false;
			}

			int index = _list.IndexOf(pi);
			if (index < 0)
			{
				IsTopActive_ret = 3;
				return false;
			}

			if (pi.canvas.enabled == false)
			{
				IsTopActive_ret = 4;
				return false;
			}

			index++;
			for (; index < _list.Count; index++)
			{
				PanelInfo pi_top = _list[index];
				if (IsTopOnlyActiveSelf(pi_top))
				{
					IsTopActive_ret = 5;
					return false;
				}
			}

			IsTopActive_ret = 0;
			return true;
		}

		public static int IsTopActive_ret { get; private set; }

		public static event Action HideSceneChangeEvent;

		/// <summary>
		/// Notifies every panel above the pressed one with the pressed object's name. The ToArray
		/// copy lets handlers change the list during the loop.
		/// </summary>
		private static void OnPointerDown(GameObject go)
		{
			PanelInfo pi_down = FindInfoByGo(go);
			if (pi_down == null)
				return;
			int index = _list.IndexOf(pi_down);
			if (index >= 0)
			{
				string btn_id = go.name;
				PanelInfo[] top_list = _list.Skip(index+1).ToArray();
				foreach (PanelInfo pi in top_list)
					pi.panel.OnClickBelow(btn_id);
			}
		}

		static List<UnityEngine.UI.Text> s_text_list = new List<UnityEngine.UI.Text>();

		public static bool OnPressBack()
		{
			//只触发，顶层，自身可交互，且模态的界面
			var panel = FindTopOnlyActive();
			if (panel != null)
			{
				// Returns true only when the top blocking panel handles the back press itself.
				if (panel.OnPressBack())
				{
					Log.LogInfo("UIChain.OnPressBack, panel:{0}", panel);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds a Button with no transition to the panel root. Modal modes set the root's
		/// raycastType to Always, adding an EmptyImage if it has no Graphic. Normal panels that
		/// have Always are reset to Default.
		/// </summary>
		public static void InitMouseEnabled(GameObject go, ShowMode show_mode)
		{
			Button btn = go.GetOrCreateComponent<Button>();
			btn.transition = Selectable.Transition.None;

			if (show_mode == ShowMode.Modal || show_mode == ShowMode.ModalEffect)
			{
				Graphic gr = go.GetComponent<Graphic>();
				if (gr == null)
					gr = go.AddComponent<EmptyImage>();
				gr.raycastType = RaycastType.Always;
			}
			else if (show_mode == ShowMode.Normal)
			{
				Graphic gr = go.GetComponent<Graphic>();
				if (gr && gr.raycastType == RaycastType.Always)
				{
					Log.LogError("非模态界面不能使用 RaycastType.Always, 请把 _show_mode 改为 Model 或 ModelEffect. go:{0}", go.name);
					gr.raycastType = RaycastType.Default;
				}
			}
		}

		public static void SetFonts(GameObject go, Font font)
		{
			// The shared list is filled, including inactive children, and reused across calls, so
			// it is cleared after each use.
			go.GetComponentsInChildren<Text>(true, s_text_list);
			foreach (Text tx in s_text_list)
			{
				tx.font = font;
			}
			s_text_list.Clear();
		}
	}
}
