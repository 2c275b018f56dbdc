/*
 * Pools head info widgets cloned from a hidden "seed" child and builds billboard effects through a
 * shared static cache. OnInit prepares the seed and starts a coroutine that creates 50 widgets and
 * then returns them all to the dead stack, so later AddHeadInfo calls reuse them instead of
 * cloning. While the panel is shown, every camera move calls UpdatePos, which repositions each
 * live entry. Effects come from the cache by name, otherwise from the bundle chosen by EffectType.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using mygui2;
using resource;

class HeadInfoPanel : MyPanel2
{
	GameObject _seed;

	ArrayListT<HeadInfo> _list = new ArrayListT<HeadInfo>();
	/// <summary>
	/// Hidden widgets waiting for reuse; AddHeadInfo pops from here before cloning the seed.
	/// </summary>
	Stack<HeadInfo> _dead_list = new Stack<HeadInfo>();
	Canvas _canvas;

	// shown once, on the first scene entry (MainUIControl.ShowInitPanels): it stays when a scene is left
	public HeadInfoPanel()
	{
		_hide_when_leave_scene = false;
	}

	[Obfuscation(Exclude = true)]
	public override void OnCollectDepends(ResPack pack)
	{
		pack.AddItems("GameEffect/prefabs/BillboardEffect/fireLV1", "GameEffect/prefabs/BillboardEffect/fireLV2", "GameEffect/prefabs/BillboardEffect/fireLV3");
	}

	[Obfuscation(Exclude = true)]
	protected override void OnShow()
	{
		PluginMM.camera.CameraMoveEvent += UpdatePos;
	}

	[Obfuscation(Exclude = true)]
	protected override void OnHide()
	{
		PluginMM.camera.CameraMoveEvent -= UpdatePos;
	}

	[Obfuscation(Exclude = true)]
	protected override void OnInit()
	{
		_seed = FindChild("seed", false, true);
		_seed.SetActive(false);
		_seed.SetChildsActive(false);
		// Every child is switched off, then only "content" is switched back on, so each clone
		// starts with that layout.
		_seed.FindChild("content", false, true).SetActive(true);
		RectTransform rt = _seed.transform as RectTransform;
		// Anchors at the bottom-left corner, so clone positions are measured from the panel's
		// lower-left.
		rt.anchorMin = rt.anchorMax = Vector2.zero;
		_list.Clear();
		_dead_list.Clear();
		_canvas = base.info.canvas;
		StartTask("stb", PreAllocCache());
	}

	[Obfuscation(Exclude = true)]
	protected override void OnTerm()
	{
		_seed = null;
		_list.Clear();
		_dead_list.Clear();
		_canvas = null;
	}

	// Update position of every head info
	[Obfuscation(Exclude = true)]
	private void UpdatePos()
	{
		GameObject go = gameObject;

		if (!go) return;

		bool canvas_is_enable = _canvas.enabled;

		// panel object follows the canvas enable state
		if (!canvas_is_enable)
		{
			if (go.activeSelf)
			{
				go.SetActive(false);
			}
			return;
		}

		if (!go.activeSelf)
		{
			go.SetActive(true);
		}

		Camera camera = CameraUtils.main;

		if (camera == null) return;

		Rect rt = cachedRectTransform.rect;
		Vector2 size = rt.size;

		HeadInfo[] arr = _list.Array;

		for (int i = 0; i < arr.Length; ++i)
		{
			HeadInfo hi = arr[i];

			hi.OnUpdate(camera, size);
		}
	}

	private System.Collections.IEnumerator PreAllocCache()
	{
		int cnt = 0;

		List<HeadInfo> list = new List<HeadInfo>();

		while (cnt < 50)
		{
			// When this frame's time budget is spent, it waits a frame without counting, so the 50
			// clones spread across frames.
			if (FrameTime.IsFrameTimeout)
			{
				yield return null;
				continue;
			}

			// create hp (no multi hp)
			HeadInfo hi = AddHeadInfo(-9999, false);

			hi._Hide();
			list.Add(hi);

			yield return null;

			cnt++;
		}

		// The widgets are released only after all 50 exist, so none is popped and re-cloned during
		// the loop.
		foreach (HeadInfo hi in list)
		{
			RemoveHeadInfo(hi);
		}
	}

	public HeadInfo AddHeadInfo (int aoi_id, bool multi_hp)
	{
		HeadInfo ui = null;

		string name;

		if (_dead_list.Count <= 0)
		{
			GameObject go = GameObject.Instantiate(_seed) as GameObject;
			go.transform.SetParent(cachedRectTransform, false);
			ui = new HeadInfo(go);
		}
		else
		{
			ui = _dead_list.Pop();
		}

		// For example, aoi_id 12 gives "hp_12".
		name = "hp_" + aoi_id;
	
		ui._Init(name, multi_hp);

		_list.Add(ui);

		return ui;
	}

	public void RemoveHeadInfo (HeadInfo hi)
	{
		// Only entries still in _list are pushed, so a double remove cannot put one widget on the
		// dead stack twice.
		if (!_list.Remove(hi)) return;

		hi._Hide();
		_dead_list.Push(hi);
	}

	public enum EffectType
	{
		Fire1,
		Fire2,
		Fire3,
    
        /// <summary>
        /// The order must match the bundle array in CheckInitFireCache: Fire1 to Fire3 map to
        /// indices 0 to 2, and VipBadge maps to 3.
        /// </summary>
        VipBadge,
	}

	static resource.PrefabBundle[] s_eft_bundls;
	static GameObjectCache s_eft_cache;

	static void CheckInitFireCache()
	{
        if (s_eft_cache == null)
		{
			s_eft_cache = new GameObjectCache("ngui_head_fire", 30, 0, 60, 0, false, false);
		}

		if (s_eft_bundls == null)
		{
			resource.PrefabBundle[] bundls = new resource.PrefabBundle[4];

			bundls[0] = resource.BundleManager.GetBundle<resource.PrefabBundle>("GameEffect/prefabs/BillboardEffect/fireLV1", true);
			bundls[1] = resource.BundleManager.GetBundle<resource.PrefabBundle>("GameEffect/prefabs/BillboardEffect/fireLV2", true);
			bundls[2] = resource.BundleManager.GetBundle<resource.PrefabBundle>("GameEffect/prefabs/BillboardEffect/fireLV3", true);
			bundls[3] = resource.BundleManager.GetBundle<resource.PrefabBundle>("HeadInfoPanel/PanelHeadInfo", true);

			s_eft_bundls = bundls;
		}
	}

	public static bool IsCacheDone
	{
		get
		{
			if (s_eft_bundls == null)
			{
				CheckInitFireCache();
			}

			// True only when every bundle reports IsDone.
			return !ArrayUtils.Contains<resource.PrefabBundle>(s_eft_bundls, x => !x.IsDone);
		}
	}

	public static GameObject CreateEffect(object name, EffectType type, int index = 0)
	{
		GameObject go = null;

		CheckInitFireCache();

		// A cached object is looked up by name first; name must be a string because of the cast.
		go = s_eft_cache.Get((string)name);

		if (go == null)
		{
			PrefabBundle bundle = s_eft_bundls[(int)type];
			go = bundle.Build() as GameObject;
		}

		if (go != null)
		{
			go.name = (string)name;
		}

		return go;
	}

	public static void DestroyEffect(object go)
	{
		// The object goes back under the name CreateEffect gave it. The cache exists only after
		// CheckInitFireCache has run.
		s_eft_cache.Add(((GameObject)go).name, (GameObject)go);
	}
}
