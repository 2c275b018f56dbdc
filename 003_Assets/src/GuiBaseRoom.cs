/*
 * Renders a room's camera into a RenderTexture shown on a RawImage, or straight to the screen when
 * IsSceneCamera is set. Each LateUpdate measures the image's on-screen size, rebuilds the texture
 * when that size changes, binds it to both camera and image, then calls the OnLateUpdate hook. Hit
 * testing maps pointer positions through the image rect into texture pixels and raycasts from the
 * camera, and WorldToImageLocalPos maps the other way. IsSceneCamera must be set before
 * InitCamera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

internal abstract class GuiBaseRoom : CustomRoom {
	/// <summary>
	/// Placement in viewport space: x and y are viewport coordinates and z is the distance from the
	/// camera, as SetViewPos reads it.
	/// </summary>
	protected class ViewPosInfo {
		public Vector3 view_pos;
		public Vector3? rotate;
		public Vector3 offset;
		public bool    look_at_camera;

		public void	Set(Vector3 view_pos, float distance, Vector3? rotate, float offset_y, bool look_at_camera) {
			this.view_pos = new Vector3(view_pos.x, view_pos.y, distance);
			this.rotate   = rotate;
			this.offset = new Vector3(0, offset_y, 0);
			this.look_at_camera = look_at_camera;
		}
	}

	//================================================================
	private Camera			_camera;
	private RenderTexture	_rt;
	private int				_rt_want_width;
	private int				_rt_want_height;
	private RawImage		_img;
	private RaycastHit		_hit;
	bool					_is_scene_camera = false;

	//================================================================
	public Camera RoomCamera { get { return _camera; } }

	public void			SetImage(RawImage img)				{ _img = img; }
	/// <summary>
	/// With remain_rt true the caller takes the texture and the field is cleared, so ReleaseTexture
	/// will not destroy it; otherwise null is returned and the texture stays.
	/// </summary>
	public RenderTexture UnsetImage(bool remain_rt) {
		_img = null;
		if (!remain_rt) return null;
		var ret = _rt;
		_rt  = null;
		return ret;
	}
	public void			FixColorMask()						{ CameraUtils.FixColorMask(_camera); }

	public bool			IsSceneCamera {
		get { return _is_scene_camera; }
		// Once a camera is assigned the value is fixed; later sets log an error and are ignored.
		set {
			if (_camera != null) {
				Log.LogError("can't set is_scene_camera at runtime.");
				return;
			}
			_is_scene_camera = value;
		}
	}

	/// <summary>
	/// The camera starts disabled with no target, so LateUpdate turns it on once a texture exists;
	/// scene cameras render to the screen at once. The defaults clear to transparent, so only room
	/// content shows in the image.
	/// </summary>
	protected void InitCamera(Camera c, bool set_default) {
		ClearCamera();
		_camera = c;

		_camera.enabled = false;
		_camera.targetTexture = null;
		if (_is_scene_camera) {
			_camera.enabled = true;
		}

		if (set_default) {
			_camera.clearFlags = CameraClearFlags.SolidColor;
			_camera.backgroundColor = Color.clear;
			_camera.farClipPlane = 30;
			_camera.cullingMask = 7733248;
		}

		var config = c.GetComponent<RoomConfig>();
		if (config == null) AddDefaultRoomConfig(c);
	}

	protected void ClearCamera() {
		ReleaseTexture();
		_camera = null;
	}

	void	CreateTexture(int width, int height) {
		ReleaseTexture();
		_rt_want_width  = width;
		_rt_want_height = height;
		_rt = RenderTextureUtils.Create("GuiBaseRoom", width, height, true, 0.75f, false);
	}

	/// <summary>
	/// DisableTexture runs first so the camera no longer targets the texture when it is destroyed.
	/// </summary>
	void	ReleaseTexture() {
		DisableTexture();
		if (_rt != null) {
			Destroy(_rt);
			_rt = null;
		}
	}

	/// <summary>
	/// The camera is disabled before its target changes, then re-enabled; the texture is re-created
	/// if DisableTexture released it.
	/// </summary>
	void	EnableTexture() {
		if (_camera) {
			if (_camera.targetTexture != _rt) {
				_camera.targetTexture = _rt;
				_camera.enabled = false;
			}
			if (!_camera.enabled) _camera.enabled = true;
		}
		if (!_rt)              return;
		if (!_rt.IsCreated())  _rt.Create();
	}

	/// <summary>
	/// This frees the GPU memory but keeps the RenderTexture object, so its size is kept for the
	/// next EnableTexture.
	/// </summary>
	void	DisableTexture() {
		if (_camera) {
			_camera.enabled = false;
			_camera.targetTexture = null;
		}
		if (_rt != null && _rt.IsCreated()) _rt.Release();
	}

	protected virtual void OnDisable() {
		DisableTexture();
	}

	protected virtual void OnEnable() {
		if (_img) _img.texture = _rt;
	}

	public virtual void Destroy() {
		ClearCamera();
		Destroy(gameObject);
	}

	/// <summary>
	/// A missing camera or image, an inactive image, or a zero size stops rendering for this frame.
	/// </summary>
	private void LateUpdate() {
		if (_is_scene_camera) { return; }
		if (_camera == null) { DisableTexture(); return; }
		if (_img    == null) { DisableTexture(); return; }
		bool active = _img.IsActive();
		if (!active    ) { DisableTexture(); return; }
		
		int width, height;
		CalclateRenderTextureSize(_img, out width, out height);
		if (!(0 < width && 0 < height)) {
			DisableTexture();
			return;
		}

		bool	size_changed = false;
		// The size is compared with the stored size, not with _rt, so a 512x256 texture is kept
		// until the measured size differs.
		if (_rt == null || _rt_want_width != width || _rt_want_height != height) {
			CreateTexture(width, height);
			if (_img) _img.texture = _rt;
			size_changed = true;
		}
		EnableTexture();
		OnLateUpdate(size_changed);
	}

	/// <summary>
	/// The size is clamped to the screen and rounded down to a multiple of 4. For example, 1023x517
	/// gives 1020x516, and anything under 4 gives 0.
	/// </summary>
	private static void CalclateRenderTextureSize(object img, out int width, out int height) {
		var size = ((RawImage)img).GetScreenSize();

		width  = Mathf.Clamp((int)size.x, 0, Screen.width);
		height = Mathf.Clamp((int)size.y, 0, Screen.height);

		width  = (width  / 4) * 4;
		height = (height / 4) * 4;
	}

	protected virtual void OnLateUpdate(bool size_changed) {}

	public RaycastHit GetLastHit() { return _hit; }
	/// <summary>
	/// The ray reaches only the camera's far clip plane. The hit is kept in _hit for GetLastHit.
	/// </summary>
	public GameObject HitTest(Vector2 spos, int layer_mask) {
		GameObject ret = null;
		if (_camera != null) {
			var ray = _camera.ScreenPointToRay(new Vector3(spos.x, spos.y, 0));
			if (Physics.Raycast(ray, out _hit, _camera.farClipPlane, layer_mask)) {
				ret = _hit.transform.gameObject;
			}
		}
		return ret;
	}

	/// <summary>
	/// The pointer is mapped to a pixel in the texture, which serves as a screen point for the room
	/// camera. Null is returned outside the image or when there is no texture.
	/// </summary>
	public GameObject HitTest(PointerEventData eventData, int layer_mask) {
		GameObject ret = null;
		if (!_is_scene_camera) {
			if (_img != null && _img.IsActive() && _rt != null) {
				Vector2 lpos;
				if (RectTransformUtility.ScreenPointToLocalPointInRectangle(_img.rectTransform, eventData.position, eventData.pressEventCamera, out lpos)) {
					Rect rect        = _img.rectTransform.rect;
					Rect result_rect = new Rect(0, 0, _rt.width, _rt.height);
					Vector2 xypos    = RectUtils.ConvertPos(lpos, rect, result_rect);
					ret              = HitTest(xypos, layer_mask);
				}
			}
		} else {
			ret = HitTest(eventData.position, layer_mask);
		}
		return ret;
	}

	/// <summary>
	/// This maps the camera's screen point from a texture-sized rect into the image's local rect,
	/// and gives zero when the image is inactive.
	/// </summary>
	public Vector2 WorldToImageLocalPos(Vector3 pos) {
		Vector2 ret = Vector2.zero;
		bool    camera_active  = _img != null ? _img.IsActive() : false;
		if (camera_active) {
			int width, height;
			CalclateRenderTextureSize(_img, out width, out height);
			var rect      = _img.rectTransform.rect;
			var spos_rect = new Rect   (0, 0, width, height);
			var spos      = (Vector2)_camera.WorldToScreenPoint(pos);
			ret = RectUtils.ConvertPos(spos, spos_rect, rect);
		} else {
			Log.LogError("λEFFF58DE86D4AEBB85DEFC7081BFBF12", _img, _img != null ? _img.IsActive() : false);
		}
		return ret;
	}

	/// <summary>
	/// LookAt runs after the fixed rotation, so it overrides it.
	/// </summary>
	protected void SetViewPos(GameObject go, ViewPosInfo info) {
		if (info.rotate.HasValue) {
			go.transform.localEulerAngles = info.rotate.Value;
		}
		if (info.look_at_camera) {
			go.transform.LookAt(_camera.transform);
		}
		go.transform.position = _camera.ViewportToWorldPoint(info.view_pos) + info.offset;
	}
}
