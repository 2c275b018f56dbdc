/*
 * Renders one appearance model into a GUI room. Awake creates a target object and a camera object
 * that also carries a camera-adjust behaviour and a mip-map fix aimed at the target. Appearance
 * data is loaded under the target through CustomRoom.SetAppearData, and the helpers that use the
 * loaded ObjAppear do nothing, or return null or 0, until one exists. Each late update does one of
 * three things: it reapplies a fixed view position, leaves a custom lock-view camera alone, or
 * reframes the camera around the target when something changed and then clears the change flags.
 * Dragging on a touch area spins the target.
 */
using obj;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class GuiAppearRoom: GuiBaseRoom
{
	GameObject _target;
	Camera _camera;
	RoomCameraAdjustBehaviour _camera_adjust;
	ObjAppear _appear;
	bool _appear_changed;
	/// <summary>
	/// With None, neither framing call runs, but the camera adjust is still applied on a reframe.
	/// </summary>
	AppearViewType _view_type = AppearViewType.None;
	/// <summary>
	/// When set, this takes precedence over every other view mode in OnLateUpdate.
	/// </summary>
	ViewPosInfo _view_pos;
	LockViewCameraController _lock_view;

	/// <summary>
	/// When positive, the target is framed at unit scale and then rescaled; for example, 2 gives a
	/// localScale of (2,2,2).
	/// </summary>
	public float model_times = 0;

	void Awake()
	{
		_target = AddGameObject("test");
		var go = AddGameObject("objs");
		_camera = go.AddComponent<Camera>();
		InitCamera(_camera,true);
		_camera_adjust = go.AddComponent<RoomCameraAdjustBehaviour>();
		var fix_mip = go.AddComponent<FixMipMap>();
		fix_mip.target = _target;
	}


	public override void Destroy()
	{
		if(_appear != null)
		{
			_appear.Destroy(false);
		}
		base.Destroy();
	}

	protected override void OnLateUpdate(bool tex_changed)
	{
		if(_view_pos != null)
		{
			// Reapplied only on texture changes; the early return also leaves the change flags
			// uncleared.
			if(tex_changed)
			{
				SetViewPos(_target,_view_pos);
			}
			return;
		}
		if(_view_type == AppearViewType.Custom)
		{
			return;
		}
		bool changed = tex_changed || _camera_adjust.changed || _appear_changed;
		if(_appear != null && _appear.AppearChanged)
		{
			changed = true;
		}
		if(!changed)
		{
			return;
		}
		// Framing is computed with the target at the origin and unrotated, so drag rotation or
		// offsets do not skew the fit; the pose is restored afterwards.
		Vector3 rotate = _target.transform.localEulerAngles;
		Vector3 pos = _target.transform.localPosition;
		_target.transform.localEulerAngles = Vector3.zero;
		_target.transform.localPosition = Vector3.zero;
		if (model_times > 0)
		{
			_target.transform.localScale = Vector3.one;
		}
		if (_view_type == AppearViewType.All)
		{
			CameraUtils.ViewObject(_camera, _target);
		}
		else if (_view_type == AppearViewType.UpHalf)
		{
			CameraUtils.ViewUpHalfObject(_camera, _target);
		}
		// Adds the configured distance and angles on top of the framing just computed.
		_camera_adjust.Adjust(_camera.transform);
		_target.transform.localEulerAngles = rotate;
		_target.transform.localPosition = pos;
		if (model_times > 0)
		{
			_target.transform.localScale = Vector3.one * model_times;
		}
		// Flags are cleared only after a reframe, so changes made while a view position or Custom
		// mode is active stay pending.
		if(_appear != null)
		{
			_appear.AppearChanged = false;
		}
		_camera_adjust.changed = false;
		_appear_changed = false;
	}

	public void SetAppearChanged()
	{
		_appear_changed = true;
	}

	public AppearViewType ViewType
	{
		get
		{
			return _view_type;
		}
		set
		{
            if (_view_type == value)
            {
                return;
            }
            _view_type = value;
            // With no appearance loaded, a new view type sets no flag and takes effect only on the
            // next texture, adjust or appearance change.
            if (_appear != null)
            {
                _appear.AppearChanged = true;
            }
		}
	}

	public LockViewCameraController AddLockView()
	{
        // Custom makes OnLateUpdate skip framing, leaving the camera to the controller.
        _view_type = AppearViewType.Custom;
		if(_lock_view == null)
		{
			// The default distance, angles, speed and offset are set only when the controller is
			// first created.
			_lock_view = _camera.gameObject.GetOrCreateComponent<LockViewCameraController>();
			_lock_view.target = _target.transform;
			_lock_view.distance = 3;
			_lock_view.angle_x = 20;
			_lock_view.angle_y = 180;
			_lock_view.move_speed = 100;
			_lock_view.offset_y = 1;
		}
		return _lock_view;
	}

	public void SetCameraAdjust(float distance,float angle_x,float angle_y)
	{
		_camera_adjust.distance = distance;
		_camera_adjust.angle_x = angle_x;
		_camera_adjust.angle_y = angle_y;
		// Forces a reframe on the next late update.
		_camera_adjust.changed = true;
	}

	public float RotateY
	{
		set
		{
			_target.transform.localEulerAngles = new Vector3(0,value,0);
		}
	}

	public void SetTargetRotate(float x,float y,float z)
	{
		_target.transform.localEulerAngles = new Vector3(x,y,z);
	}

	public void SetTargetPostion(float x,float y,float z)
	{
		_target.transform.localPosition = new Vector3(x,y,z);
	}

	public void SetTargetScale(float scale)
	{
		_target.transform.localScale = new Vector3(scale,scale,scale);
	}

	public void SetCameraPostion(float x,float y,float z)
	{
		_camera.transform.localPosition = new Vector3(x,y,z);
	}

	public Vector3 GetCameraPositoin()
	{
		return _camera.transform.localPosition;
	}
	public Vector3 Position
	{
		set
		{
			_target.transform.localPosition = value;
		}
	}

	public Vector3 LocalScale
	{
		set
		{
			_target.transform.localScale = value;
		}
	}

	public ObjAppear GetAppear()
	{
		return _appear;
	}

	public void SetAppearData(ObjAppearData data)
	{
        // _appear is passed by ref, so this call can create or replace the loaded appearance.
        CustomRoom.SetAppearData(_target,ref _appear,data,1f);
	}

	public void SetAppearData(int res_id)
	{
		// Only res_id is filled in on the new data.
		FighterAppearData data = new FighterAppearData();
		data.res_id = res_id;
		SetAppearData(data);
	}

	public int GetAppearResID()
	{
        if (_appear == null)
        {
            return 0;
        }
		return _appear.GetPartOriResID(ObjAppearPart.Key.Body);
	}

	public ObjAppearData GetAppearData()
	{
        if (_appear != null)
        {
            return _appear.GetAppearData();
        }
        return null;
	}

	public void SendNotice(ObjNotice notice,object param=null)
	{
		if(_appear == null)
		{
			return;
		}
        _appear.Notice(notice, param);
	}

	public Transform GetBone(string bone_name)
	{
        if (_appear == null)
        {
            return null;
        }
        return _appear.GetBone(bone_name);
	}

	public  void PrepareAnim(string name)
	{
		if(_appear == null)
		{
			return;
		}
		_appear.IsAnimLoaded(name);
	}

	/// <summary>
	/// filter:clip name or pattern
	/// </summary>
	public Animation PlayAnimation(string clip_name_filter)
	{
		Animation ani = GameObjectUtils.FindAnimation(_target,clip_name_filter);
		if(ani == null)
		{
			return null;
		}
		// PlayAnimation passes true here and ResetAnimation passes false.
		GameObjectUtils.ResetAnim(ani.gameObject,true);
		return ani;
	}

	/// <summary>
	/// wait while animtion is playing
	/// </summary>
	public IEnumerator PlayAndWaitAnimation(string clip_name_filter)
	{
		Animation ani = PlayAnimation(clip_name_filter);
		// Ends at once when no animation matched; otherwise it checks once per frame.
		while(ani != null && ani.isPlaying)
		{
			yield return null;
		}
	}

	/// <summary>
	/// reset animations
	/// </summary>
	public void ResetAnimation(string clip_name_filter)
	{
		Animation ani = GameObjectUtils.FindAnimation(_target,clip_name_filter);
		if(ani == null)
		{
			return;
		}
		GameObjectUtils.ResetAnim(ani.gameObject,false);
	}

	public void SetTouchArea(GameObject go)
	{
		UnityEngine.UI.EmptyImage back_img = go.GetOrCreateComponent<UnityEngine.UI.EmptyImage>();
		RoomTouchBehaviour touch = go.GetOrCreateComponent<RoomTouchBehaviour>();
		// Replaces any drag handler already assigned.
		touch.OnDragEvent = OnTouchDrag;
	}

	public void SetImage(UnityEngine.UI.RawImage img,bool set_touch_area)
	{
		SetImage(img);
		if(set_touch_area)
		{
			SetTouchArea(img.gameObject);
		}
	}

	void OnTouchDrag(Vector2 value)
	{
		// A drag with value.x of 0.5 turns the target by -90 degrees about the world Y axis,
		// whatever its current tilt.
		float rotate = -180 * value.x;
		_target.transform.Rotate(0,rotate,0,Space.World);
	}

	public GameObject GetAppearRoot()
	{
		return _target;
	}
}
