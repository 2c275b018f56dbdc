/*
 * Builds and drives a camera rig: Config creates a root object, parents the main camera under it,
 * and adds a lock-view follow controller and an overlay whose cameras are collected into one list.
 * Follow mode moves the root through LockViewCameraController, while the coroutines stop following
 * and move or rotate the root directly. Every movement path ends in FireCameraMove, which updates
 * sound and raises CameraMoveEvent. Culling masks, per-layer cull distances, field of view and
 * debug shaders are applied to the main camera and passed on to the overlay. Config must run
 * before the other members, since most of them use the rig without null checks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using mygui2;

internal class CameraControl : Control
{
  public Action CameraMoveEvent;
  
  CameraParams _param;
  GameObject _root_go;
  Transform _root_t;
  GameObject _main_go;
  Camera _main_camera;
  ObjectOverlay _overlay;
  LockViewCameraController _lock_view;
  bool _hide_scene = false;

  public override void OnAppInit ()
  {
    UIChain.HideSceneChangeEvent += ToggleHideScene;
  }

  public LockViewCameraController LockView
  {
    get { return _lock_view; } 
  }

  /// <summary>
  /// The main camera object is active only when neither the global UIChain.HideScene nor the local
  /// _hide_scene flag is set. Nothing happens before Config has found a camera or when the state
  /// already matches. A move event is raised only when the camera is shown again, so listeners
  /// catch up with any movement missed while it was hidden.
  /// </summary>
  void ToggleHideScene ()
  {
    bool active;
    
    if (UIChain.HideScene)
    {
      active = false;
    }
    else
    {
      active = !_hide_scene;
    }
    
    bool bEqual;
    if (_main_go != null)
    {
      bEqual = _main_go.activeSelf == active;
    }
    else
    {
      bEqual = true;
    }

    if (bEqual)
    {
      return;
    }
    
    _main_go.SetActive (active);

    if (!active)
    {
      return;
    }

    FireCameraMove ();
  }
  
  public bool HideScene
  {
    get { return _hide_scene; } 
    set
    {
      if (_hide_scene == value) { return; }
      
      _hide_scene = value;
      
      ToggleHideScene();
    }
  }

  int _currlingMask;

  /// <summary>
  /// The mask is cast to uint before the test, so layer 31 (the sign bit) also works.
  /// </summary>
  public bool GetLayerVisible(ObjLayer layer)
  {
    return ((uint)_currlingMask & (1u << (int)layer)) != 0;
  }
  
  /// <summary>
  /// UpdateLayerMask is called only when the mask really changes. For example, mask 0b0101 with
  /// layer 1 shown becomes 0b0111, while showing layer 0 leaves it unchanged.
  /// </summary>
  public void SetLayerVisible (ObjLayer layer, bool bShow)
  {
    int u;

    if (bShow)
    {
      u = _currlingMask | (1 << (int) layer);
    }
    else
    {
      u = _currlingMask & ~(1 << (int) layer);
    }
    
    bool bEqual = u == _currlingMask;

    if (bEqual)
    {
      return;
    }

    _currlingMask = u;

    UpdateLayerMask();
  }

  /// <summary>
  /// This goes through the main camera and the overlay cameras, so _camera_list must already be
  /// filled by Config.
  /// </summary>
  public void SetFov(float fov)
  {
    foreach(Camera camera in _camera_list)
    {
      camera.fieldOfView = fov;
    }
  }
  
  List<Camera> _camera_list;
  
  /// <summary>
  /// The first call builds the rig. Later calls only reset the camera's local pose, reload default
  /// CameraParams and rebuild the cull distances. They keep the existing _currlingMask, so layer
  /// visibility survives a re-config.
  /// </summary>
  public void Config ()
  {
    Log.LogGameState ("摄像机控制配置");
    
    _param = new CameraParams ();
    
    _hide_scene = false;

    if (_main_go != null)
    {
      _main_go.transform.localPosition = Vector3.zero;
      
      _main_go.transform.localRotation = Quaternion.identity;

      SetCameraParams(true);

      ToggleHideScene();

      if (_camera_list == null) { return; }

      foreach (var camera in _camera_list)
      {
        SetLayerCullDistances(camera);
      }

      return;
    }
    
    _root_go = new GameObject ("CameraControl");
    
    _root_t = _root_go.transform;

    _main_camera = CameraUtils.main;

    _main_go = _main_camera.gameObject;
    
    // The root takes the camera's world pose before the reparent, so the camera keeps its place
    // and ends up with an identity local pose under the root.
    _root_go.transform.position = _main_go.transform.position;
    
    _root_go.transform.rotation = _main_go.transform.rotation;
    
    _main_go.transform.parent = _root_t;
    
    SetLayerCullDistances(_main_camera);
    
    _overlay = _main_camera.gameObject.AddComponent<ObjectOverlay>();

    _overlay.Init(10);

    _lock_view = _root_go.AddComponent<LockViewCameraController>();
    _lock_view.LateUpdateEvent += FireCameraMove;
    
    _camera_list = new List<Camera>();
    
    _camera_list.Add(_main_camera);

    // The overlay's cameras are appended so that SetFov and similar calls reach them as well as
    // the main camera.
    _overlay.GetCameras(_camera_list);

    if (Application.isEditor)
    {
      _root_go.AddComponent<RulerSource>();
    }

    SetCameraParams(true);

    ToggleHideScene();

    // This is the initial layer mask; from here on SetLayerVisible changes it one bit at a time.
    _currlingMask = -268959746;
    
    UpdateLayerMask();
  }
  
  /// <summary>
  /// Pass false when the field of view is about to be tweened, as StartFollow does, so it is not
  /// snapped first.
  /// </summary>
  public void SetCameraParams (bool set_fov)
  {
    _lock_view.move_speed = _param.move_speed;

    _lock_view.look_at_speed = _param.look_at_speed;

    _lock_view.offset_y = _param.offset_y;
    
    _lock_view.angle_x = _param.angle_x;
    
    _lock_view.angle_y = _param.angle_y;
    
    _lock_view.distance = _param.distance;

    if (set_fov)
    {
      SetFov(_param.fov);
    }
  }

  /// <summary>
  /// Writing the angle into _param as well keeps it in place the next time SetCameraParams copies
  /// _param.
  /// </summary>
  public void SetCameraParams_AngleX (float angle_x)
  {
    _lock_view.angle_x = _param.angle_x = angle_x;
  }
  
  public void SetCameraParams_AngleY (float angle_y)
  {
    _lock_view.angle_y = _param.angle_y = angle_y;
  }
  
  public void SetCameraParams_NoAnim ()
  {
    _lock_view.SetNoAnim ();
  }

  void UpdateLayerMask()
  {
    if (_main_camera == null)
    {
      return;
    }

    _main_camera.cullingMask = _currlingMask;
    
    if (_overlay != null)
    {
      // The overlay receives two subsets of the current mask, each filtered by a fixed constant.
      int maskCulling = _currlingMask & 4194304;
      
      int maskOverlay = _currlingMask & 3547154;
      
      _overlay.UpdateLayerMask (maskCulling, maskOverlay);
    }
  }
  
  #region calc net
  
  /// <summary>
  /// Atan2(x, z) gives the forward vector's yaw in degrees, measured from +z toward +x. For forward
  /// (1,0,0) and angle 15 the result is 105. Without a lock-view controller the result is 0.
  /// </summary>
  public float ScreenAngle2World(float angle)
  {
    float ret = 0;

    if (_lock_view != null)
    {
      Vector3 v = _lock_view.transform.forward;
	  ret = Mathf.Atan2 (v.x, v.z) * Mathf.Rad2Deg + angle;
    }
    else
    {
      ret = 0;
    }

    return ret;
  }

  public Vector3 GetCameraPos()
  {
    if (_root_go != null)
    {
      return _root_go.transform.position;
    }

    return Vector3.zero;
  }
  
  public Transform GetCameraTransform()
  {
    return _root_go.transform;
  }
  
  #endregion
  
  /// <summary>
  /// The sound position uses the root's yaw and is updated even when CameraMoveEvent has no
  /// subscribers.
  /// </summary>
  public void FireCameraMove ()
  {
    SoundManager.UpdatePos (_root_t.eulerAngles.y);

    if (CameraMoveEvent == null)
    {
      return;
    }

    CameraMoveEvent ();
  }
  
  #region shock
  
  /// <summary>
  /// The Animation component and the clip, keyed by its resource path, are added on first use only;
  /// later calls replay the cached clip.
  /// </summary>
  public void PlayShock()
  {
    Camera camera = _main_camera;
    string anim_str = "EnhancedResources/Animations/Items/prop_screenshock";
    
    if (camera == null) { return; }
    
    Animation anim = camera.animation;

    if (anim == null)
    {
      anim = camera.gameObject.AddComponent<Animation>();
    }
    
    if (anim[anim_str] == null)
    {
      var clip = Resources.Load(anim_str, typeof(AnimationClip)) as AnimationClip;
      
	  anim.AddClip (clip, anim_str);
    }

    anim.Play (anim_str);
  }
  
  public void PlayShock(Camera camera)
  {
    string anim_str = "EnhancedResources/Animations/Items/prop_screenshock";
    
    if (camera == null) { return; }
    
    Animation anim = camera.animation;

    if (anim == null)
    {
      anim = camera.gameObject.AddComponent<Animation>();
    }
  
    if (anim[anim_str] == null)
    {
	  var clip = Resources.Load(anim_str, typeof(AnimationClip)) as AnimationClip;
      
	  anim.AddClip (clip, anim_str);
    }

    anim.Play (anim_str);
  }

  #endregion
  
  #region fallow
  public void StopFollow()
  {
    _lock_view.StopMove();
  }
  
  /// <summary>
  /// A null target falls back to the main role; if there is none, following stops. Without
  /// animation every parameter, field of view included, is applied at once. With animation the
  /// field of view is tweened to _param.fov over one second instead.
  /// </summary>
  public void StartFollow(Transform t, bool play_anim)
  {
    if (_lock_view == null)
    {
      return;
    }

    if (t == null)
    {
      ObjBehaviour role = PluginMM.mainRole.GetMainRole();

      if (role == null)
      {
        StopFollow();
        return;
      }

      t = role.transform;
    }

    _lock_view.StartMove(t, play_anim);

    if (!play_anim)
    {
      SetCameraParams(true);
      return;
    }

    SetCameraParams(false);
    
    SceneTask.Run(PlayFov(_param.fov, 1f, false));
  }

  /// <summary>
  /// This does nothing while the lock-view component is enabled; otherwise it restarts following
  /// the main role.
  /// </summary>
  public void ResumeFollow(bool play_anim)
  {
    if (_lock_view.enabled) { return; }
    
    StartFollow(null, play_anim);
  }
  #endregion

  #region move event
  /// <summary>
  /// Mathf.Lerp clamps the rate, so the last step lands exactly on dst. A move event is raised on
  /// every step, the last one included.
  /// </summary>
  public IEnumerator PlayFov(float dst, float duration, bool use_real_time)
  {
    float start = _main_camera.fieldOfView;
    float time_start = TweenUtils.GetTimeNow(use_real_time);
    float rate;

    for (; ;)
    {
      rate = TweenUtils.GetRate(time_start, use_real_time, duration, null);

      SetFov(Mathf.Lerp(start, dst, rate));

      FireCameraMove();

      if (rate >= 1f) { break; }

      yield return null;
    }
  }

  /// <summary>
  /// The camera pose is copied from the animated object on each animation callback. If that object
  /// has no Animation the coroutine ends at once, after following has already been stopped.
  /// </summary>
  public IEnumerator FollowPath(GameObject go, float time_start)
  {
    StopFollow();

    Animation anim = go.GetComponent<Animation>();
    
    if (anim == null) { yield break; }

    Camera camera = anim.GetComponent<Camera>();

    Action cb = delegate {
      _root_go.transform.position = go.transform.position;
      _root_go.transform.rotation = go.transform.rotation;

      if (camera != null)
      {
        SetFov (camera.fieldOfView);
      }

      FireCameraMove();
    };
    
    yield return Task.Call(AnimUtils.PlayAnim(anim, time_start, false, cb));
  }

  /// <summary>
  /// The destination transform is read on every frame, so a target that moves is still reached. A
  /// time_start of 0 means "now", and a duration of 0 or less snaps to the target.
  /// </summary>
  public IEnumerator MoveTo(GameObject go, float time_start, float duration, easing.EaseFunc func = null)
  {
    StopFollow();

    GameObjectUtils.ResetAnim(go, false);

    float fov_start = 0f;
    float fov_dst = 0f;

    Camera camera = go.GetComponent<Camera>();
    bool has_camera = camera != null;

    if (has_camera)
    {
      fov_start = _main_camera.fieldOfView;
      fov_dst = camera.fieldOfView;
    }

    Transform t = _root_go.transform;
    Transform dst = go.transform;

    if (duration <= 0f)
    {
      t.position = dst.position;
      t.rotation = dst.rotation;

      if (has_camera)
      {
        SetFov(fov_dst);
      }

      FireCameraMove();

      yield break;
    }

    if (time_start == 0f)
    {
      time_start = TweenUtils.GetTimeNow(false);
    }

    Vector3 pos_start = t.position;
    Quaternion rot_start = t.rotation;
    float rate;

    for (;;)
    {
      rate = TweenUtils.GetRate(time_start, false, duration, func);

      t.position = Vector3.Lerp(pos_start, dst.position, rate);

      t.rotation = Quaternion.Slerp(rot_start, dst.rotation, rate);

      if (has_camera)
      {
        SetFov(Mathf.Lerp(fov_start, fov_dst, rate));
      }

      FireCameraMove();

      if (rate >= 1f) { break; }

      yield return null;
    }
  }

  /// <summary>
  /// With zero duration, MoveTo finishes all its work, the snap included, before its first yield,
  /// so one MoveNext is enough.
  /// </summary>
  public void SetPos(GameObject go)
  {
    var e = MoveTo(go, 0, 0);
    
    e.MoveNext();
  }
  
  /// <summary>
  /// Unlike MoveTo, time_start is used as given, so a past start time makes the rotation begin
  /// partway through.
  /// </summary>
  public IEnumerator LookAt(Vector3 pos, float time_start, float duration)
  {
    StopFollow();

    Transform t = _root_go.transform;

    Quaternion q = t.rotation;

    Quaternion q2 = Quaternion.LookRotation(pos - t.position);
    
    Quaternion q3;

    if (duration <= 0)
    {
      t.rotation = q2;
      
      FireCameraMove();
      
      yield break;
    }

    for (;;)
    {
      float rate = TweenUtils.GetRate(time_start, false, duration, null);

      q3 = Quaternion.Slerp(q, q2, rate);
      
      t.rotation = q3;
      
      FireCameraMove();
      
      if (rate >= 1f) { break; }
      
      yield return null;
    }
  }
  
  /// <summary>
  /// Duration is derived from speed: a distance of 10 at speed 5 takes 2 seconds. The final
  /// rotation looks from target_pos toward look_at, not from the current position. Zero distance
  /// gives rate 1 on the first step, which snaps.
  /// </summary>
  public IEnumerator MoveAndLook(Vector3 target_pos, Vector3 look_at, float speed, bool use_realtime = false)
  {
    StopFollow();
    
    Transform t = _root_go.transform;
    
    Vector3 pos1 = t.position;
    
    Vector3 pos2 = target_pos;
    
    Quaternion q1 = t.rotation;
    
    Quaternion q2 = Quaternion.LookRotation(look_at - target_pos);
    
    Quaternion q3;
    
    Vector3 pos3;
    
    float duration = Vector3.Distance(pos1, pos2) / speed;
    
    float time_start = use_realtime ? Time.realtimeSinceStartup : Time.time;
    
    float time_now;
    
    float rate;

    for (;;)
    {
      time_now = use_realtime ? Time.realtimeSinceStartup : Time.time;

      rate = duration > 0 ? Mathf.Clamp01((time_now - time_start) / duration) : 1f;
      
      q3 = Quaternion.Slerp(q1, q2, rate);
      
      pos3 = Vector3.Lerp(pos1, pos2, rate);
      
      t.rotation = q3;

      t.position = pos3;

      FireCameraMove();

      if (rate >= 1f) { break; }
      
      yield return null;
    }
  }
  #endregion

  /// <summary>
  /// A null shader, or a destroyed one (Unity's bool test), restores normal rendering on the main
  /// camera, the overlay and the UI.
  /// </summary>
  public void SetDebugReplacementShader (Shader sdr)
  {
    if (_main_camera != null)
    {
      if (sdr)
      {
        _main_camera.SetReplacementShader(sdr, null);
      }
      else
      {
        _main_camera.ResetReplacementShader();
      }
    }
    
    if (_overlay != null)
    {
      _overlay.SetDebugReplacementShader(sdr);
    }
    
    UIManager.SetDebugReplacementShader(sdr);
  }
  
  bool _overdraw;
  
  /// <summary>
  /// When the shader cannot be created, the flag stays true but nothing is applied.
  /// </summary>
  public bool Overdraw
  {
    get { return _overdraw; }
    set
    {
      if (_overdraw == value) { return; }

      _overdraw = value;

      if (!_overdraw)
      {
        SetDebugReplacementShader(null);
        return;
      }

      Shader sdr = GetOverdrawShader();

      if (sdr == null) { return; }

      SetDebugReplacementShader(sdr);
    }
  }
  
  /// <summary>
  /// The material is shared by all instances and marked DontSave, so it lives until the process
  /// ends and only its shader is used.
  /// </summary>
  static Material _mat = null;

  static Shader GetOverdrawShader ()
  {
    if (_mat == null)
    {
      _mat = new Material ("Hidden/OverDraw");
      _mat.name = "CameraControl-Overdraw";
      _mat.hideFlags = HideFlags.DontSave;
    }
    return _mat.shader;
  }
  
  public void SetLayerCullDistances(Camera camera)
  {
    camera.nearClipPlane = 0.1f;
    camera.farClipPlane = 1000f;
    
    camera.layerCullSpherical = true;

    camera.layerCullDistances = GetLayerDistances();
  }
  
  /// <summary>
  /// A fresh array is built on each call. Layers not overridden keep 30, and every entry is then
  /// scaled by the scene's ratio; with a ratio of 2, for example, layer 4 becomes 400.
  /// </summary>
  private float[] GetLayerDistances()
  {
    _layer_distances = new float[32];
    
    for (int i = 0; i < _layer_distances.Length; i++)
    {
      _layer_distances[i] = 30f;
    }

    _layer_distances[0] = 30f;
    _layer_distances[1] = 30f;
    _layer_distances[4] = 200f;
    _layer_distances[9] = 120f;
    _layer_distances[10] = 300f;
    _layer_distances[11] = 50f;
    _layer_distances[12] = 40f;
    _layer_distances[15] = 50f;
    _layer_distances[16] = 1000f;
    _layer_distances[17] = 40f;
    _layer_distances[18] = 30f;
    _layer_distances[20] = 50f;
    _layer_distances[21] = 50f;
    _layer_distances[22] = 50f;
    
    float rate = PluginMM.scene.CurrentBehavior.GetCameraLayerDistanceParam();
    
    for (int i = 0; i < _layer_distances.Length; i++)
    {
      _layer_distances[i] = _layer_distances[i] * rate;
    }
    
    return _layer_distances;
  }
  
  float[] _layer_distances;
}
