using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace mygui2
{
	/// <summary>
	/// 界面管理中 UIChain 之外的部分: 按名字查找/隐藏界面, 锁屏与输入锁定 (引导), 点击测试, 调试输出.
	/// 界面链本身 (创建显示单元, 排序, 透明度, 返回键) 在 UIChain.
	/// </summary>
	public static class UIManager
	{
		static int _lock_screen_count;
		static GameObject _lock_input_go;

		/// <summary>
		/// 每帧最后: 锁定输入的目标被销毁时解除锁定
		/// </summary>
		public static void LateUpdate()
		{
			if (!ReferenceEquals(_lock_input_go, null) && !_lock_input_go)
				_lock_input_go = null;
		}

		public static GameObject RootGo
		{
			get { return UIChain.PanelRoot != null ? UIChain.PanelRoot.gameObject : null; }
		}

		public static IPanel FindPanel(string name)
		{
			var list = UIChain.PanelList;
			if (list == null) return null;
			for (int i = list.Count - 1; i >= 0; i--)
			{
				IPanel p = list[i].panel;
				if (p != null && p.GetType().Name == name)
					return p;
			}
			return null;
		}

		public static T FindPanel<T>() where T : class, IPanel
		{
			return FindPanel(typeof(T).Name) as T;
		}

		public static bool HidePanel(string name)
		{
			var p = FindPanel(name) as IShow;
			if (p == null) return false;
			p.Hide();
			return true;
		}

		public static IPanel FindTopOnlyActive()
		{
			return UIChain.FindTopOnlyActive();
		}

		public static GameObject CreateEmptyGo(string name)
		{
			var go = new GameObject(name, typeof(RectTransform));
			go.layer = UIChain.Layer;
			return go;
		}

		// 锁屏: 计数, 全部解锁前不接受输入
		public static void LockScreen()
		{
			_lock_screen_count++;
		}

		public static void UnlockScreen()
		{
			if (_lock_screen_count > 0)
				_lock_screen_count--;
		}

		public static bool IsScreenLocked { get { return _lock_screen_count > 0; } }

		/// <summary>
		/// 只允许 go (及其子节点) 接受输入, null 解除
		/// </summary>
		public static void LockInput(GameObject go)
		{
			_lock_input_go = go;
		}

		public static bool IsCanInput(GameObject go)
		{
			if (_lock_screen_count > 0)
				return false;
			if (go == null)
				return false;
			if (_lock_input_go == null)
				return true;
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				if (t.gameObject == _lock_input_go)
					return true;
			}
			return false;
		}

		/// <summary>
		/// 屏幕坐标下最上层界面中被点中的控件 (可接收点击的)
		/// </summary>
		public static GameObject HitTest(Vector2 screen_pos)
		{
			var list = UIChain.PanelList;
			if (list == null) return null;
			var graphics = new List<Graphic>();
			for (int i = list.Count - 1; i >= 0; i--)
			{
				PanelInfo pi = list[i];
				if (pi.go == null || !pi.canvas.enabled || !pi.ray.enabled)
					continue;
				graphics.Clear();
				pi.go.GetComponentsInChildren<Graphic>(false, graphics);
				for (int k = graphics.Count - 1; k >= 0; k--)
				{
					Graphic g = graphics[k];
					if (g.raycastType == RaycastType.None)
						continue;
					if (RectTransformUtility.RectangleContainsScreenPoint(g.rectTransform, screen_pos, UIChain.RootCamera))
						return g.gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// 未经 CanvasScaler 缩放的屏幕大小
		/// </summary>
		public static Vector2 GetUnScaledScreenSize()
		{
			return new Vector2(Screen.width, Screen.height);
		}

		public static void SetLayerVisible(int layer, bool visible)
		{
			Camera cam = UIChain.RootCamera;
			if (cam == null) return;
			if (visible)
				cam.cullingMask |= 1 << layer;
			else
				cam.cullingMask &= ~(1 << layer);
		}

		public static void SetDebugReplacementShader(Shader sdr)
		{
			Camera cam = UIChain.RootCamera;
			if (cam == null) return;
			if (sdr != null)
				cam.SetReplacementShader(sdr, null);
			else
				cam.ResetReplacementShader();
		}

		public static string Dump()
		{
			var sb = new StringBuilder();
			sb.AppendFormat("UIManager.Dump, hide_ui:{0}, hide_scene:{1}, lock_screen:{2}, lock_input:{3}\n",
				UIChain.HideUI, UIChain.HideScene, _lock_screen_count, _lock_input_go);
			var list = UIChain.PanelList;
			if (list != null)
			{
				for (int i = list.Count - 1; i >= 0; i--)
				{
					PanelInfo pi = list[i];
					IPanel p = pi.panel;
					sb.AppendFormat("  {0}, depth:{1}, show_mode:{2}, alpha:{3}, enabled:{4}\n",
						p != null ? p.GetType().Name : "null", p != null ? p.depth : 0, p != null ? p.showMode : ShowMode.Normal,
						pi.group != null ? pi.group.alpha : 0, pi.canvas != null && pi.canvas.enabled);
				}
			}
			return sb.ToString();
		}

		public static string DumpTree()
		{
			var sb = new StringBuilder();
			GameObject root = RootGo;
			if (root != null)
				DumpNode(sb, root.transform, "");
			return sb.ToString();
		}

		static void DumpNode(StringBuilder sb, Transform t, string prefix)
		{
			sb.AppendFormat("{0}{1}{2}\n", prefix, t.name, t.gameObject.activeSelf ? "" : " (hidden)");
			for (int i = 0; i < t.childCount; i++)
				DumpNode(sb, t.GetChild(i), prefix + "  ");
		}
	}
}
