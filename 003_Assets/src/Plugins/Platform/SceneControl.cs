/*
 * Scene controller that keeps a SceneModel, answers scene-type questions from the current scene's
 * table data, sends per-frame work to the current scene behaviour, and handles transfer points.
 * OnAppInit subscribes to the model's enter-scene event and creates the enter-scene task. Update
 * and LateUpdate do nothing until model.is_ready is set, and OnRestart clears that flag again.
 * Object lookups go through the current scene bundle and yield null while no bundle is loaded.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using resource;
using findpath;
using Object = UnityEngine.Object;

partial class SceneControl : Control {
  /// <summary>
  /// Source of the scene id, table data and readiness flag; it is used unchecked throughout, so it
  /// must be assigned before OnAppInit.
  /// </summary>
  public SceneModel model;

  // 当前场景 id (也作 GetCurSceneId() 调用)
  public int ID { get { return model.scene_id; } }

  public int GetCurSceneId() {
    return model.scene_id;
  }

  // 当前场景的表数据
  public entity.SceneBase CurrentScene { get { return model.scene_base; } }

  private BehaviourLeavePanel _leave_panel;
  private GamePausePanel _pause_panel;
  private WanfaGoalInfo _goal_info;
  private Light _light_obj;
  private Task _light_task;
  private Dictionary<int, ISceneBehavior> _behaviors = new Dictionary<int, ISceneBehavior>();
  private ISceneBehavior _cur_behavior;
  private ISceneBehavior _def_behavior;
  private string[] _role_nick_prefixs;
  private string[] _monster_nick_prefixs;
  private resource.SceneBundle2 _cur_bundle;
  private SceneResPack _cur_pack;
  private Task _task_enter_scene;
  private List<int> _added_scene_aoi_ids;
  private bool _has_first_init;
  private bool _has_post_first_enter_scene;
  private bool _is_reconnect_offline;
  private bool _has_send_leave;
  private PkResult _last_pk_result;
  private bool _is_last_role_dead;
  private bool _is_transmit;
  private float _time_enter_scene;
  private int _fc_enter_scene;
  private StringBuilder _trace_download_logs;
  private List<ObjBehaviour> _transmit_list = new List<ObjBehaviour>();
  private Task _preload_scene_task;
  private SceneResPack _preload_scene_pack;
  private Task _preload_csv_task;
  private List<SceneResPack> _preload_csv_packs;
  private Task _load_task;
  private SceneResPack _load_pack;
  private Dictionary<string, resource.DownloadItem> _special_mat;
  private MapMask _mm;
  private findpath.AStar _astar;
  private int _map_width;
  private int _map_height;
  private Rect _map_border;
  private static List<int> s_pos_list = new List<int>();
  private Dictionary<string, SceneControl.TmpBlockInfo> _tmp_block;
  private bool _tmp_block_changed;
  private static byte[] s_tmp_mask;

  // 阶段性玩法的obj
  public event Action<List<ObjBehaviour>> AddPhaseObjectEvent;
  // 场景更新事件
  public event Action SceneUpdateEvent;
  // 场景行为中触摸obj事件
  public event Action<ObjBehaviour> TouchObjectEvent;

  public override void OnAppInit() {
    model.RecvEnterSceneEvent += OnRecvEnterScene;
    // This task is stopped again in OnRestart.
    _task_enter_scene = new Task(true);
    InitLoad();
    SceneEffect.OnAppInit();
  }
  public void Update() {
    // 数据没读取好不执行
    if (!model.is_ready) return;
    // 相当于NotifyEvent事件分派，将Update分派给当前的Behaviour
    _cur_behavior.Update();
    if (SceneUpdateEvent != null)
      SceneUpdateEvent();
  }
  public void LateUpdate() {
    // 数据没读取好不执行
    if (!model.is_ready) return;

    // 将 _tmp_block缓存的数据应用到_mm上
    ApplyTempBlock();
  }

  public override void OnRestart() {
    base.OnRestart();

    // Resetting the entry index and first-enter flags makes the next scene entry take the
    // first-time path again, and clearing is_ready idles Update and LateUpdate until then.
    model.entry_index = 0;
    _has_first_init = false;
    model.is_ready = false;
    _has_post_first_enter_scene = false;
    _task_enter_scene.Stop();
    GlobalAnim.OnRestart();
  }

  // for support local os
  public void ClearBehaviour() {
    _LeaveBehaviour(null);
    model.is_ready = false;
  }
  // 检查场景是否被断线回滚而改变
  public bool IsSceneIdChanged(int last_scene_id) {
    return model.scene_id != last_scene_id;
  }

  /// <summary>
  /// Raises TouchObjectEvent first, then branches on sort_id: 1 asks the server to move scenes, 2
  /// opens the tollgate panel, 3 leaves the current behaviour, 4 teleports locally; any other value
  /// does nothing.
  /// </summary>
  public void TouchTransfer(ObjBehaviour obj, int sceneaoi_id, entity.TransferDotBase tbase, bool is_click_obj) {
    if (TouchObjectEvent != null)
      TouchObjectEvent(obj);

    switch (tbase.sort_id) {
      case 1: {
        // scene_id, transfer_index
        var dest = (ArrayList)tbase.dest_scenes[0];
        if (dest != null && dest.Count == 2) {
          var _role = PluginMM.mainRole.GetMainRole();
          int pos_index = 0;
          // pos_index is 0, so the value sent is dest[0], the scene id; for example, dest [1001,
          // 5] sends 1001.
          PluginMM.scene.model.SendMoveScene(sceneaoi_id, pos_index, int.Parse(dest[pos_index].ToString()));
        } else {
          BaseMM.notice.ShowTip(Lang.GetString("last_tuihuo_at_remote") + tbase.id.ToString(), false, false);
        }
        return;
      }
      case 2:
        PluginMM.tollgate.ShowTollgatePanel();
        return;
      case 3:
        PluginMM.scene.LeaveCurrentBehaviour();
        return;
      case 4: {
        // Local teleport is only allowed in local-AI scenes and not while the main role is in a
        // fighting command.
        if (!PluginMM.scene.IsLocalAI)
          return;
        if (PluginMM.mainRole.GetMainRole().IsFightingCommand()) {
          return; // 抢夺过程中不能被传送，等待游戏数据同步结束,不然坐标就会被设置为传送点附近坐标
        }
        // scene_id, transfer_index
        var dest = (ArrayList)tbase.dest_scenes[0];
        if (dest != null && dest.Count == 2) {
          // dest[1] is used as a scene-aoi id whose DB entry supplies the x and y the role jumps
          // to.
          int dest_sceneaoi_id = ConvertUtils.ToInt(dest[1].ToString());
          int dest_scene_id = ConvertUtils.ToInt(dest[0].ToString());
          // A local teleport cannot change scene, so the destination must be the current scene.
          Assert.AssertTrue(dest_scene_id == model.scene_base.id);
          var dest_sceneaoi = DB.SceneAoiMap[dest_sceneaoi_id];
          // 主角瞬间传送
          PluginMM.mainRole.LocalShunyi(dest_sceneaoi.x, dest_sceneaoi.y);
        } else {
          BaseMM.notice.ShowTip(Lang.GetString("last_tuihuo_at_remote") + tbase.id.ToString(), false, false);
        }
        return;
      }
      default:
        return;
    }
  }
  // 点击传送点模型的时候响应
  public void OnClickTransfer(int sceneaoi_id, entity.TransferDotBase tbase) {}

  public bool IsPkScene {
    get {
      if (model.scene_base == null) return false;
      return IsPkScene2(model.scene_base);
    }
  }
  /// <summary>
  /// safe_mode 2, 3 and 4 count as PK; 1 is peace, 3 is PVP and 2 is PVE. Without table data,
  /// IsPkScene is false and IsPeaceScene is true.
  /// </summary>
  public bool IsPkScene2(entity.SceneBase sbase) {
    return sbase.safe_mode == 2 || sbase.safe_mode == 3 || sbase.safe_mode == 4;
  }
  // 是否是安全区
  public bool IsPeaceScene {
    get {
      if (model.scene_base == null) return true;
      return model.scene_base.safe_mode == 1;
    }
  }
  // 是否显示怪物昵称
  public bool ShowMonsterNick {
    get {
      entity.SceneBase sbase = model.scene_base;
      if(sbase==null) return true;
      //自动定制不显示怪物昵称, BUG #4891
      if (sbase != null && sbase.is_hide_monster_title == 1) return false;
      return true;
    }
  }
  public bool IsPvpScene {
    get {
      if (model.scene_base == null)
        return false;
      return model.scene_base.safe_mode == 3;
    }
  }
  public bool IsPveScene {
    get {
      if (model.scene_base == null)
        return false;
      return model.scene_base.safe_mode == 2;
    }
  }
  public bool IsReliveLeaveScene {
    get {
      // True when there is no scene data or when safe_mode is anything other than 3.
      if (model.scene_base == null)
        return true;
      return model.scene_base.safe_mode != 3;
    }
  }

  /// <summary>
  /// 是否是离线挂机的场景
  /// </summary>
  public bool IsLocalAI {
    get {
      return model.is_local_ai;
    }
  }

  void Assert_IsLocalAI() {
    // Throws when the scene is not local AI; the message comes from a Lang key.
    if (!model.is_local_ai) throw new Exception(Lang.GetString("buid_is_invalid"));
  }

  public GameObject FindGo(string name, bool raise_error = true) {
    GameObject go;
    if (null != _cur_bundle) {
      // raise_error is passed to the bundle's Find; with no bundle, null is returned whatever its
      // value.
      go = _cur_bundle.Find(name, raise_error);
    } else {
      go = null;
    }
    return go;
  }

  public GameObject GetRoot() {
    return _cur_bundle != null ? _cur_bundle.GetRoot() : null;
  }

  public void ForeachDataBehaviour(Action<DataBehaviour, Dictionary<string, string>> callback) {
    GameObject root = GetRoot();
    if (root == null) return;
    
    List<DataBehaviour> db_list = new List<DataBehaviour>();
    // The true argument also collects components on inactive children.
    root.GetComponentsInChildren(true, db_list);

    foreach (DataBehaviour db in db_list) {
      // Components with an empty str_data are skipped; each of the others gets its text parsed as
      // INI and passed to the callback.
      if (!string.IsNullOrEmpty(db.str_data)) {
        var kv = TextParser.ParseIni(db.str_data);
        callback(db, kv);
      }
    }
  }
  
  /// <summary>
  /// 保存当前的离线挂机离场景点
  /// </summary>
  public void LocalAi_SaveLeaveScene() {
    if (PluginMM.scene.IsLocalAI) {
    }
  }

  public void LocalAI_ResetScene() {
    // Outside local-AI scenes, this only logs an error and returns.
    if (!IsLocalAI)
    {
      Log.LogError(Lang.GetString("buid_is_invalid"));
      return;
    }
    LocalAI_FullHp();
  }

  public void LocalAI_FullHp() {
  }
  public bool IsArenaScene {
    // Reads scene_base without a null check, so scene data must already be loaded; scene_sort_id 4
    // marks an arena.
    get { return model.scene_base.scene_sort_id == 4; }
  }
}
