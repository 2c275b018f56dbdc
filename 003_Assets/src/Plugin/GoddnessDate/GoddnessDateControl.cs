/*
 * Runs the goddess date scene: it spawns the goddess model, plays an intro behind a fade, then
 * runs a touch mini-game in which screen taps are raycast against collider boxes fixed to her
 * bones. Model events drive setup (InitSceneInfo) and the switch into the touch stage (EnterSimi).
 * The coroutines that swap outfit or posture share one `_task`, so only one runs at a time. Touch
 * reactions run on a separate `_touch_task` and add to TouchValue until it reaches 100.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using UnityEngine;


using obj;
using scenario;


public partial class GoddnessDateControl : SceneBehavior {
    #region 子对象

    public partial class ZiShiConfig {
        public string zishi;
        public string anim1;
        public string anim2;
        public string anim3;
    }

    #endregion
    /// <summary>
    /// Indexed by posture number `_zishi` (0 to 2): `zishi` is the looping posture animation, and
    /// `anim1` to `anim3` are the one-shot reactions that `_TouchBody` picks from.
    /// </summary>
    public static readonly ZiShiConfig[] _zishi_cofig = new ZiShiConfig[]{
                                                                         new  ZiShiConfig("0003", Anims.talk_in, Anims.wow, Anims.happy_for),
                                                                         new  ZiShiConfig("0004", Anims.love_1_in, Anims.love_2_in, Anims.love_3_in),
                                                                         new  ZiShiConfig("0005", Anims.love_1_in, Anims.love_2_in, Anims.love_1_in),
                                                                     };
    #region 场景
    public GoddnessDateModel model;

    /// <summary>
    /// The goddess object created in InitSceneInfo; every animation, outfit change and collider box
    /// works through it.
    /// </summary>
    private ObjBehaviour _nvshen;
    private GameObject _pos_object;

    /// <summary>
    /// Shared by the outfit and posture coroutines. ChangeAvatar and ChangeZishi start only when it
    /// is idle, while EnterSimi starts it without checking.
    /// </summary>
    private Task _task;
    private Task _touch_task;

    private GoddnessDateDialogPanel _dialog_panel;

    /// <summary>
    /// Index into YifuList for the outfit being worn. EnterScene resets it to 0, InitSceneInfo sets
    /// -1 so the first cycle lands on 0, and `_EnterSimi` picks the last unlocked outfit.
    /// </summary>
    public int _current_avatar_id;
    /// <summary>
    /// Touch score. `_TouchBody` adds to it, and at 100 or more the dialog panel is told the stage
    /// is done.
    /// </summary>
    public int TouchValue;
    /// <summary>
    /// Built only while null, so the table lives on across scene visits. Keys 101, 103, 104 and 112
    /// each map to five ids.
    /// </summary>
    public Dictionary<int, List<int>> ZengsongEquipIDS; 

    public List<entity.GoddessYifu> YifuList;

    /// <summary>
    /// Makes InitSceneInfo run once per scene entry, even though both EnterScene and model updates
    /// call it.
    /// </summary>
    private bool _inited_scene;
    private bool _in_scene;
    private int _zishi;

    /// <summary>
    /// Filled in a fixed order: four limb boxes, then the hips body box. ChangeZishi reads index 4
    /// as the body box.
    /// </summary>
    private List<GameObject> _touch_box_list;

    /// <summary>
    /// Touches are ignored unless this is set; `_EnterSimi` clears it and SetWaitingTouch sets it.
    /// </summary>
    private bool _waiting_touch;

    /// <summary>
    /// Registers as scene behaviour 58. From then on, model updates may start scene setup and
    /// status updates start the touch stage.
    /// </summary>
    public override void OnAppInit() {
        PluginMM.scene.RegisterBehavior(58, this);
        model.EventUpdate += this.InitSceneInfo;
        model.EventUpdateStatus += EnterSimi;
    }
    public override MainUIMode GetMainUIMode() {
        return MainUIMode.None;
    }
    public override MainButtonMode GetMainButtonMode() {
        return MainButtonMode.Leave;
    }
    /// <summary>
    /// Resets per-visit state before InitSceneInfo. If GoddessID is still 0 here, setup waits for
    /// the model's EventUpdate.
    /// </summary>
    public override void EnterScene() {

        _in_scene = true;

        _inited_scene = false;

        _zishi = 0;

        _current_avatar_id=0; //默认都穿默认的

        TouchValue = 0;

        _touch_box_list = new List<GameObject> ();

        if (ZengsongEquipIDS == null) {
            ZengsongEquipIDS = new Dictionary<int, List<int>> ();
            List<int> vList;
            vList = new List<int> ();
            vList.Add(21011444);
            vList.Add(21011445);
            vList.Add(21011446);
            vList.Add(21011447);
            vList.Add(21010100);
            ZengsongEquipIDS [101] = vList;

            vList = new  List<int>();
            vList.Add(21011446);
            vList.Add(21011444);
            vList.Add(21011445);
            vList.Add(21011447);
            vList.Add(21010102);
            ZengsongEquipIDS[103] = vList;

            vList = new  List<int>();
            vList.Add(21011445);
            vList.Add(21011444);
            vList.Add(21011446);
            vList.Add(21011447);
            vList.Add(21010103);
            ZengsongEquipIDS[104] = vList;

            vList = new  List<int>();
            vList.Add(21011447);
            vList.Add(21011444);
            vList.Add(21011445);
            vList.Add(21011446);
            vList.Add(21010111);
            ZengsongEquipIDS[112] = vList;
        }

        VFWatcher.OnHit(this,"enter");

        InitSceneInfo();
    }
    /// <summary>
    /// Stops both coroutines and drops the box and outfit lists, so later calls from model events
    /// find `_in_scene` false and do nothing.
    /// </summary>
    public override void LeaveScene() {
        _in_scene = false;

        if (_task != null) {
            _task.Stop();
            _task = null;
        }

        if (_touch_task != null) {
            _touch_task.Stop();
            _touch_task = null;
        }

        if (_touch_box_list != null) {
            _touch_box_list.Clear();
            _touch_box_list = null;
        }

        if (YifuList != null) {
            YifuList.Clear();

            YifuList = null;
        }
    }

    /// <summary>
    /// Leaves only after the player confirms; the no branch does nothing.
    /// </summary>
    public override void OnClickLeave() {
        CommonMessagePanel.ShowYesNo("", Lang.GetString("center_leave_date"), delegate() {
            PluginMM.scene.LeaveCurrentBehaviour();
        }, null);
    }
    public void ShowEnterPanle(int goddessns_id) {
        GoddnessDateEnterPanel panel = new GoddnessDateEnterPanel();
        panel.GoddessnsId = goddessns_id;
        panel.Show();
    }


    private void StartQuestion() {
        SceneTask.Run(_BeginQuestion());
    }
    /// <summary>
    /// Covers the screen at once, waits until the body has loaded so the intro loop can play, then
    /// fades out over one second before showing the dialog.
    /// </summary>
    private IEnumerator _BeginQuestion() {

        yield return Task.Call(scenario.FilmViewPanel.ShowBlackScreen(true, 0, true));

        // 等待模型加载
        while (!_nvshen.IsBodyLoaded()) {
            yield return null;
        }

        PlayLoopAnim(Anims.op_start);

        yield return Task.Call(scenario.FilmViewPanel.ShowBlackScreen(false, 1f, true));

        ShowPanel(ref _dialog_panel, true);

        // A model already at status 2 goes straight to the touch stage instead of waiting for
        // EventUpdateStatus.
        if (model.Status == 2) {
            EnterSimi();
        }
    }

    /// <summary>
    /// Runs only while in the scene, only once per entry, and only after the model has a goddess
    /// id.
    /// </summary>
    private void InitSceneInfo() {
        if (!_in_scene || _inited_scene || model.GoddessID == 0) {
            return;
        }

        _inited_scene = true;

        model.InitQuestion();

        YifuList = new List<entity.GoddessYifu>();

        int res_id = 0; 

        // Unlocked outfits are sort_id 2 entries whose `times` is at most ScoreTimes. For sort_id
        // 1 the last match wins, since `res_id` is overwritten on each match.
        foreach (entity.GoddessYifu vYifu in DB.GoddessYifuList) {
            if (vYifu.sort_id == 2 && vYifu.goddess_id == model.GoddessID && vYifu.times <= model.ScoreTimes) {
                YifuList.Add (vYifu);
            }

            if (vYifu.sort_id == 1 && vYifu.goddess_id == model.GoddessID) {
                res_id = ConvertUtils.ToInt(vYifu.res_id);
            }
        }

        int baseid = model.GoddessID;

        _current_avatar_id = -1;

        var obj_data = new ObjData();
        obj_data.aoi_id = 0;
        obj_data.aoi_type = 8;
        obj_data.base_id = baseid;

        var appear_data = new NvshenAppearData();
        appear_data.SetBaseId(baseid);
        appear_data.nvshen_level = 1;
        appear_data.res_id = res_id;

        obj_data.appear = appear_data;

        _nvshen = PluginMM.obj.AddObject(obj_data, true);

        // SetSpot looks up named child spots under this scene object.
        _pos_object = GameObject.Find ("simiPos");

        SetSpot("simi_cam_pos");

        StartQuestion();
    }

    /// <summary>
    /// Places the goddess at the named spot, then detaches the camera from following, sets FOV to
    /// 55 and moves it to the spot's "cam_pos" child.
    /// </summary>
    private void SetSpot(string spot) {
        GameObject simi_spot = mygui_ext.FindChild (_pos_object, spot);

        _nvshen.transform.position = simi_spot.transform.position;
        _nvshen.transform.rotation = simi_spot.transform.rotation;

        PluginMM.camera.StopFollow();
        PluginMM.camera.SetFov(55.0f);

        GameObject cam_pos = mygui_ext.FindChild (simi_spot, "cam_pos");
        Transform cam = PluginMM.camera.GetCameraTransform();
        cam.position = cam_pos.transform.position;
        cam.rotation = cam_pos.transform.rotation;
    }
    /// <summary>
    /// Looping playback for postures and the intro; PlayOnceAnim cross-fades a single play for
    /// touch reactions.
    /// </summary>
    private void PlayLoopAnim(string anim_name) {
        _nvshen.PlayCustom(anim_name, ObjAnimType.Run, ObjAnimPlayMode.Play, UnityEngine.WrapMode.Loop);
    }
    private void PlayOnceAnim(string anim_name) {
        _nvshen.PlayCustom(anim_name, ObjAnimType.Custom, ObjAnimPlayMode.CrossFade, UnityEngine.WrapMode.Once);
    }

    public void SetWaitingTouch(bool b){
        _waiting_touch = b;
    }
    /// <summary>
    /// Always returns true. Taps are ignored when there is no main camera or touch is not enabled.
    /// </summary>
    public override bool OnSpecTouch(Vector2 spos) {
        Camera main_cam = CameraUtils.main;

        if (main_cam == null || !_waiting_touch) {
            return true;
        }

        // The y flip maps a top-origin position to Unity's bottom-origin screen space, e.g. spos.y
        // 100 on a 1080-pixel screen becomes 980.
        var ray = main_cam.ScreenPointToRay(new Vector3(spos.x, Screen.height-spos.y, 0));
        
        RaycastHit hit;

        // Limb boxes (layer 21) are tested first, so they take precedence over the large body box
        // (layer 13). Both rays reach 20 units.
        if (Physics.Raycast(ray, out hit, 20, 1 << 21)) {
        
            TouchBody(true, hit.point);
        } else if (Physics.Raycast(ray, out hit, 20, 1 << 13)) {

            TouchBody(false, hit.point);
        }
        
        return true;
    }

    /// <summary>
    /// Extra taps are dropped while a reaction is still playing, because a new one starts only when
    /// `_touch_task` is idle.
    /// </summary>
    private void TouchBody(bool simi, Vector3 world_pos) {
        if (_touch_task == null || !_touch_task.IsRunning) {
            if (_touch_task == null) {
                _touch_task = new Task(true);
            }

            _touch_task.Start(_TouchBody(simi,world_pos));
        }
    }
    /// <summary>
    /// Below 50 points, a body hit plays anim2 and adds 10, while a limb hit plays anim1, scores
    /// nothing and shows no fly effect. From 50 on, a body hit adds 5 and a limb hit plays anim3
    /// and adds 15. For example, five body taps reach 50, and four limb taps then give 65, 80, 95,
    /// 110.
    /// </summary>
    private IEnumerator _TouchBody(bool simi, Vector3 world_pos) {
        ZiShiConfig config = _zishi_cofig[_zishi];
        string anim = null;
        bool fly_effect = true;

        // 得分
        if (TouchValue >= 50) {
            if (!simi) {
                anim = config.anim2;
                TouchValue += 5;
            } else {
                anim = config.anim3;
                TouchValue += 15;
            }
        } else {
            if (!simi) {
                anim = config.anim2;
                TouchValue += 10;
            } else {
                anim = config.anim1;
                fly_effect = false;
            }
        }

        PlayOnceAnim(anim);

        if (fly_effect) {
            _dialog_panel.PlayFlyEffect(world_pos);
        }

        // Holding the task until the reaction ends is what blocks overlapping touches.
        while (_nvshen.IsBodyPlayAnim(anim)) {
            yield return null;
        }

        // Checked only after the animation, so the stage ends once the crossing reaction finishes.
        if (TouchValue >= 100) {
            _dialog_panel.SetOptEnd();
        }
    }

    private void EnterSimi() {
        if (_task == null) {
            _task = new Task(true);
        }
        
        _task.Start(_EnterSimi());
    }
    /// <summary>
    /// Ignored while another outfit or posture change is running.
    /// </summary>
    public void ChangeAvatar() {
        if (_task == null || !_task.IsRunning) {
            if (_task == null) {
                _task = new Task(true);
            }

            _task.Start(_ChangeAvater());
        }
    }
    /// <summary>
    /// Steps to the next outfit, wrapping to 0. For a single outfit worn at index 0, next is 0
    /// again and only a tip is shown.
    /// </summary>
    private IEnumerator _ChangeAvater() {
        int next_id = _current_avatar_id + 1;
        if (next_id >= YifuList.Count) {
            next_id = 0;
        }

        if (next_id == _current_avatar_id) {
            BaseMM.notice.ShowTip (Lang.GetString ("goddness_date_save_info"), false, false);
            yield break;
        }

        _current_avatar_id = next_id;

        NvshenAppearData appear_data = _nvshen.Data.appear as NvshenAppearData;
        appear_data.res_id = ConvertUtils.ToInt(YifuList[_current_avatar_id].res_id);

        yield return Task.Call(FilmViewPanel.ShowBlackScreen(true, 0.5f, true));

        foreach (GameObject obj in _touch_box_list) {
            if (obj != null) {
                UnityEngine.Object.Destroy (obj);
            }
        }
        _touch_box_list.Clear ();

        _nvshen.OnChangeAppearData ();

        // One frame passes after the appearance change before polling for the load, then the boxes
        // are rebuilt on the new bones.
        yield return null;

        while (!_nvshen.IsBodyLoaded()) {
            yield return null;
        }

        // 右大臂碰撞盒
        _touch_box_list.Add (AddBox ("RightArm", false));

        // 右前臂碰撞盒
        _touch_box_list.Add (AddBox ("RightForeArm", false));

        // 右手碰撞盒
        _touch_box_list.Add (AddBox ("RightHand", false));

        // 左大臂碰撞盒
        _touch_box_list.Add (AddBox ("LeftArm", false));

        // 美人的身体碰撞盒
        _touch_box_list.Add (AddBox ("Hips", true));

        ChangeZishi (0);

        yield return 200;

        yield return Task.Call(FilmViewPanel.ShowBlackScreen(false, 0.5f, true));
    }

    /// <summary>
    /// Tries the next posture. Posture `_zishi + 1` is unlocked by `zishi_cond` key `_zishi + 2`,
    /// e.g. from 0 it checks key "2". A missing key or a threshold above ScoreTimes falls back to
    /// 0, and if that equals the current posture a tip is shown instead.
    /// </summary>
    public void ChangeZishi() {
        entity.GoddessYifu yifu = YifuList[_current_avatar_id];

        int index = _zishi + 1;
        string key = (index + 1).ToString();

        if (!yifu.zishi_cond.ContainsKey(key)) {
            index = 0;
        } else if (ConvertUtils.ToInt(yifu.zishi_cond[key].ToString()) > model.ScoreTimes) {
            index = 0;
        }

        if (index == _zishi) {
            BaseMM.notice.ShowTip (Lang.GetString ("goddness_date_zishi_tip"), false, false);
            return;
        }

        if (_task == null) {
            _task = new Task(true);
        }

        // A change already running on `_task` wins; this request is dropped.
        if (!_task.IsRunning) {
            _task.Start(_ChangeZishi(index));
        }
    }
    private IEnumerator _ChangeZishi(int index) {
        yield return Task.Call(FilmViewPanel.ShowBlackScreen(true, 0.5f, true));
        ChangeZishi (index);
        yield return Task.Call(FilmViewPanel.ShowBlackScreen(false, 0.5f, true));
    }
    /// <summary>
    /// Moves the camera spot and the hips box to fit the posture. Only posture 1 uses the second
    /// spot and tilts the box to 295 degrees, 0.3 lower. Other indices share posture 0's layout.
    /// </summary>
    private void ChangeZishi(int index) {
        GameObject body = _touch_box_list [4];
        if (index == 0) {
            SetSpot("simi_cam_pos_small");
            body.transform.localEulerAngles = new Vector3(90, 0, 0);
            body.transform.localPosition = new Vector3(0, 0, 0.24f);
        } else if (index == 1) {
            SetSpot("simi_cam_pos_small_2");
            body.transform.localEulerAngles = new Vector3(295, 0, 0);
            body.transform.localPosition = new Vector3(0, -0.3f, 0.24f);
        } else {
            SetSpot("simi_cam_pos_small");
            body.transform.localPosition = new Vector3(0, 0, 0.24f);
            body.transform.localEulerAngles = new Vector3(90, 0, 0);
        }
        _zishi = index;

        ZiShiConfig config = _zishi_cofig[_zishi];
        PlayLoopAnim(config.zishi);
        // The results of these three checks on the touch reactions are not used here.
        _nvshen.IsAnimLoaded (config.anim1);
        _nvshen.IsAnimLoaded (config.anim2);
        _nvshen.IsAnimLoaded (config.anim3);
    }

    /// <summary>
    /// Runs behind a fade: it rebuilds the unlocked outfit list with the same filter as
    /// InitSceneInfo, wears the last one, reloads the body, rebuilds the boxes and resets to
    /// posture 0.
    /// </summary>
    private IEnumerator _EnterSimi() {

        _waiting_touch = false;

        yield return Task.Call(FilmViewPanel.ShowBlackScreen(true, 0.5f, true));

        YifuList.Clear();

        foreach (entity.GoddessYifu vYifu in DB.GoddessYifuList) {
            if (vYifu.sort_id == 2 && vYifu.goddess_id == model.GoddessID && vYifu.times <= model.ScoreTimes) {
                YifuList.Add (vYifu);
            }
        }

        // Indexing with `Count - 1` assumes at least one outfit is unlocked.
        _current_avatar_id = YifuList.Count - 1;

        NvshenAppearData appear_data = _nvshen.Data.appear as NvshenAppearData;
        appear_data.res_id = ConvertUtils.ToInt(YifuList[_current_avatar_id].res_id);

        foreach (GameObject obj in _touch_box_list) {
            if (obj != null) {
                UnityEngine.Object.Destroy (obj);
            }
        }
        _touch_box_list.Clear ();

        _nvshen.OnChangeAppearData ();

        yield return null;

        while (!_nvshen.IsBodyLoaded()) {
            yield return null;
        }

        // 右大臂碰撞盒
        _touch_box_list.Add (AddBox ("RightArm", false));

        // 右前臂碰撞盒
        _touch_box_list.Add (AddBox ("RightForeArm", false));

        // 右手碰撞盒
        _touch_box_list.Add (AddBox ("RightHand", false));

        // 左大臂碰撞盒
        _touch_box_list.Add (AddBox ("LeftArm", false));

        // 美人的身体碰撞盒
        _touch_box_list.Add (AddBox ("Hips", true));

        ChangeZishi (0);

        yield return 500;

        yield return Task.Call(FilmViewPanel.ShowBlackScreen(false, 0.5f, true));
    }
    #endregion

    #region 碰撞盒
    /// <summary>
    /// Returns null when the bone is not found, so the list can hold nulls. The body box is 0.3 by
    /// 0.3 by 1.8 on layer 13, offset 0.24 along local z; limb boxes are 0.2 cubes on layer 21 at
    /// the bone's origin.
    /// </summary>
    private GameObject AddBox(string bone_name, bool is_body = false) {
        GameObject parent = mygui_ext.FindChild (_nvshen.gameObject, bone_name, false);
        if (parent == null) {
            return null;
        }

        GameObject obj;
        if (is_body) {
            obj = new GameObject ("Body");
            obj.layer = 13;
        } else {
            obj = new GameObject ("Temp");
            obj.layer = 21;
        }

        if (is_body) {
            var collider = obj.AddComponent<BoxCollider> ();
            collider.size = new Vector3 (0.3f, 0.3f, 1.8f);
        } else {
            var collider = obj.AddComponent<BoxCollider> ();
            collider.size = new Vector3 (0.2f, 0.2f, 0.2f);
        }

        obj.transform.parent = parent.transform;
        if (is_body) {
            obj.transform.localPosition = new Vector3 (0.0f, 0, 0.24f);
        } else {
            obj.transform.localPosition = Vector3.zero;
        }
        // World rotation is reset after parenting, so each box starts aligned to world axes rather
        // than to its bone.
        obj.transform.rotation = Quaternion.identity;
        return obj;
    }
    #endregion




}
