/*
 * Base class for components that lay materials and named colors over a GameObject through a
 * MaterialEffectManager on the same object. OnEnable finds or adds that manager and registers the
 * effect. OnDisable unregisters it, clears the effect's state and then calls OnStop for
 * subclasses. Subclasses set materials with a priority and flags, and set colors by name. Each
 * change is reported through SetDirty, which does nothing while the effect is disabled, and the
 * material and color setters log an error and store nothing in that state.
 */
using UnityEngine;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal abstract class MaterialEffectBase : MonoBehaviour {
	#region API
	/// <summary>
	/// The manager is cached on the first OnEnable and reused on every later enable.
	/// </summary>
	private MaterialEffectManager _mgr;
	private bool _enabled;
	public int priority;
	public Material[] mats;
	public bool skip_default_mat;
	public bool need_destroy;
	public Dictionary<string, Color> colors;

	[MethodImpl(MethodImplOptions.NoInlining)]
	[Conditional("UNITY_EDITOR")]
	protected void Trace(string fmt, params object[] args) {
		if (_mgr != null) {
		}
	}

	protected bool IsEnabled {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return _enabled; }
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void OnStop() {
	}
	#endregion

	#region Behaviour
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnEnable() {
		if (_mgr == null) {
			_mgr = GameObjectUtils.GetOrCreateComponent<MaterialEffectManager>(gameObject);
		} else {
		}
		_mgr.AddEffect(this);
		_enabled = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnDisable() {
		_mgr.RemoveEffect(this);
		_enabled = false;
		// Clear runs after _enabled is false, so its SetDirty calls do not reach the manager,
		// which has already dropped this effect.
		Clear();
		OnStop();
	}
	#endregion

	#region Effect API
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetDirty(bool change_prop) {
		if (_enabled) {
			// change_prop is true only from SetColor when it overwrites a color name that already
			// existed.
			_mgr.ChangeEffect(this, change_prop);
			return;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear() {
		ClearMaterials();
		ClearColors();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void SetMaterials(int priority, Material[] mats, bool skip_default_mat, bool need_destroy) {
		if (_enabled) {
			// Any earlier set is released first, and it is destroyed if the effect owned it.
			ClearMaterials();
		} else {
			Log.LogError("{0}:mat=null", GetType());
			return;
		}
		this.priority = priority;
		this.mats = mats;
		this.skip_default_mat = skip_default_mat;
		this.need_destroy = need_destroy;
		SetDirty(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void ClearMaterials() {
		if (mats == null) {
			return;
		} else {
		}
		// Materials are destroyed only when they were registered with need_destroy; otherwise the
		// caller keeps them.
		if (need_destroy) {
			for (int i = 0; i < mats.Length; i++) {
				Material mat = mats[i];
				Object.Destroy(mat);
			}
		} else {
		}
		// Clearing is allowed while disabled, because OnDisable relies on it.
		mats = null;
		skip_default_mat = false;
		need_destroy = false;
		SetDirty(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void SetColor(string name, Color color) {
		bool has;
		if (!_enabled) {
			Log.LogError("{0}:not exists for {1}", GetType(), name);
			return;
		} else {
		}
		if (colors == null) {
			colors = new Dictionary<string, Color>();
		} else {
		}
		// For example, setting a name for the first time passes false to SetDirty, and setting the
		// same name again passes true.
		has = colors.ContainsKey(name);
		colors[name] = color;
		SetDirty(has);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void RemoveColor(string name) {
		if (colors == null) {
			return;
		} else {
		}
		// A name that is not present returns without notifying the manager.
		if (!colors.Remove(name)) {
			return;
		} else {
		}
		SetDirty(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void ClearColors() {
		if (colors != null) {
			colors = null;
			SetDirty(false);
		} else {
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected Texture GetDefaultTexture() {
		Texture tex;
		// The default texture comes from the manager, so a disabled effect gets null.
		if (_enabled) {
		} else {
			Log.LogError("{0}:not enabled", GetType());
			return null;
		}
		tex = _mgr.GetDefaultTexture();
		return tex;
	}
	#endregion
}
