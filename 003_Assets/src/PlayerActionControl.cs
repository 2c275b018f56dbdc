/*
 * Records player actions and scene-loading milestones and sends each one to the server as a
 * C2B_REPORT packet. OnAppInit subscribes handlers to UI click broadcasts, socket errors, focus
 * changes, guide panel clicks, scene enter send and receive events, and preload log updates. Most
 * of these handlers first pass CheckNeedLog, which compares the cached role against the level and
 * id bounds set by OnPlayerActionEvent, and then call LogAction, which adds the current main
 * task's id and status. The tollgate methods instead report only for a fixed range of scene ids
 * and put the scene id in the task_id field.
 */
using UnityEngine;
using entity;
using mygui2;
using Character = entity.Character;
using UnityEngine.EventSystems;

public class PlayerActionControl:Control
{
    public PlayerActionModel model;
    private TaskModel _task_model;
    /// <summary>
    /// Recent click messages, created with a size limit of 5 and exposed through GetActList.
    /// </summary>
    private MaxSizeList<string> _act_list;

    /// <summary>
    /// Filled by OnPlayerActionEvent; while _max_level stays 0, CheckNeedLog returns false, so the
    /// gated reports are not sent.
    /// </summary>
    private int _min_level;
    private int _max_level;
    private int _max_cid;
    /// <summary>
    /// Looked up lazily in CheckNeedLog and kept once it is non-null.
    /// </summary>
    private Character _character;
	/// <summary>
	/// The integer value is sent as the report type: guider is 1 and each later member counts up,
	/// so pre_load_info is 8. Reordering the members changes what the server receives.
	/// </summary>
	private enum ActionType
	{
        guider = 1,
        click_event,
        change_scene,
        socket_error,
        app_focus,
        tollgate,
        dll_version,
        pre_load_info,
    }
    /// <summary>
    /// Member names are sent as text through ToString, so renaming one changes the reported phase
    /// string.
    /// </summary>
    public enum SceneLoadPhrase
    {
        start_load,
        load_scene_pack,
        init_scene_bundle,
        wait_res_pack_done,
        res_pack_load_done,
        init_object_done,
        init_scenario_done,
        load_complete,
        transmit_complete,
        enter_scene,
        failed,
        sucess,
        leave_scene,
    }
    /// <summary>
    /// Creates the list and subscribes every handler. The handlers rely on this having run, since
    /// they use _act_list and, through LogAction, _task_model.
    /// </summary>
    public override void OnAppInit()
    {
        _act_list = new MaxSizeList<string>(5);
        _task_model = PluginMM.task.model;
        PVLoadPanel2.EventLogUpdate += HandleEventLogUpdate;
        PluginMM.scene.model.RecvEnterSceneEvent2 += HandleRecvEnterSceneEvent;
        PluginMM.scene.model.SendEnterSceneEvent += HandleSendEnterSceneEvent;
        UIBehaviour.BordcastEvent += HandleBordcastEvent;
        PluginMM.timer.model.PlayerActionEvent += OnPlayerActionEvent;
        Net.GameSocket.SocketErrorEvent += HandleSocketError;
        App.OnApplicationFocusEvent += HandleAppFocus;
        task_guide.PanelClick.PanelClickEvent += HandlePanelClickEvent;
        PluginMM.scene.EnterSceneEvent += HandleEnterSceneEvent;
    }

    /// <summary>
    /// Preload log lines are reported without the CheckNeedLog filter.
    /// </summary>
    private void HandleEventLogUpdate(string str)
    {
        LogAction(ActionType.pre_load_info, str);
    }

    private void OnPlayerActionEvent(int min_level, int max_level, int max_cid)
    {
        _min_level = min_level;
        _max_level = max_level;
        _max_cid = max_cid;
    }

    public MaxSizeList<string> GetActList()
    {
        return _act_list;
    }

    /// <summary>
    /// Returns true only when a role exists, _max_level is positive, the role id is at or below
    /// _max_cid (this check is skipped when _max_cid is 0 or less), and the role level lies within
    /// the inclusive bounds. Example: min 10, max 30, max_cid 0 and level 20 gives true; level 31
    /// gives false.
    /// </summary>
    private bool CheckNeedLog()
    {
        bool ok = false;
        if (_character == null)
        {
            _character = PluginMM.role.model.role;
        }
        if (_character != null)
        {
            if(_max_level > 0)
            {
                if(_max_cid > 0)
                {
                    ok = _character.id <= _max_cid;
                }else
                {
	                ok = true;
                }
                if (ok)
                {
                    ok = _character.level >= _min_level && _character.level <= _max_level;
                }
            }
        }
        return ok;
    }

    /// <summary>
    /// Only click events from a live sender are handled. The message always goes into the crash
    /// report info and the recent list. It is sent to the server only when its panel is not one of
    /// the excluded names and CheckNeedLog passes.
    /// </summary>
    private void HandleBordcastEvent(UIBehaviour sender, string type, UIEventData eventData)
    {
        string log = null;
        bool ok = true;
        if (sender == null || sender.gameObject == null || type != UIEvents.OnClickEvent)
        {
            return;
        }
        UILogic logic = UILogic.FindLogic(sender.gameObject);
        if (logic != null)
        {
            string logic_name = logic.gameObject.name;
            ok = logic_name != "IgnoredPanel1" && logic_name != "IgnoredPanel2" &&
                logic_name != "IgnoredPanel3" && logic_name != "IgnoredPanel4" &&
                logic_name != "ScreenshotPanel";
            string scene_name = logic.GetBelongResId();
            log = string.Format("click_event, {0} belong to {1} =>{2} ", logic.gameObject.name, scene_name, sender.gameObject.name);
        }
        else
        {
            // Without a UILogic owner, the logged message is the object's hierarchy path.
            log = ugui_ext.GetPath(sender.gameObject);
        }
        KLCrashReport.AddCustomInfo("extra_msg", log, true);
        _act_list.Add("msg:"+log);
        if (ok)
        {
            ok = CheckNeedLog();
            if (ok)
            {
                LogAction(ActionType.click_event, log);
            }
        }
    }

    private void HandleSocketError(Net.GameSocket socket, string msg)
    {
        bool ok = CheckNeedLog();
        if (ok)
        {
            LogAction(ActionType.socket_error, string.Format("socket {0} error: {1}", socket.Name, msg));
        }
    }

    private void HandleAppFocus(bool focus)
    {
        bool ok = CheckNeedLog();
        if (ok)
        {
            LogAction(ActionType.app_focus, string.Format("{0}", focus));
        }
    }

    private void HandlePanelClickEvent(string msg)
    {
        bool ok = CheckNeedLog();
        if (ok)
        {
            LogAction(ActionType.guider, msg);
        }
    }
    /// <summary>
    /// The direction word goes in var1 and the scene value t1 goes in var2 as text.
    /// </summary>
    private void HandleSendEnterSceneEvent(int t1)
    {
        bool ok = CheckNeedLog();
        if (ok)
        {
            LogAction(ActionType.change_scene, "send", t1.ToString());
        }
    }

    private void HandleRecvEnterSceneEvent(int t1)
    {
        bool ok = CheckNeedLog();
        if(ok)
        {
            LogAction(ActionType.change_scene, "recieve", t1.ToString());
        }
    }

    private void HandleEnterSceneEvent()
    {
        bool ok = CheckNeedLog();
        if (ok)
        {
            // Reads the scene id that is current when the event fires.
            LogAction(ActionType.change_scene, "enter", PluginMM.scene.model.scene_id.ToString());
        }
    }
    /// <summary>
    /// Task id and status stay 0 when there is no current main task.
    /// </summary>
    private void LogAction(ActionType type, string param1, string param2 = null)
    {
        PackReport.C2B_REPORT msg = null;
        int task_id = 0;
        int status = 0;
        entity.CharacterTask task;
        msg = new PackReport.C2B_REPORT();
        msg.type = (int)type;
        msg.var1 = param1;
        msg.var2 = param2;
        task = _task_model.GetCurrentMainTask();
        if (task != null)
        {
	        status = task.status;
	        task_id = task.task_id;
        }
        msg.task_status = status;
        msg.task_id = task_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_REPORT, msg);
    }

    /// <summary>
    /// Reports a loading phase only for tollgate scenes, with the scene id in task_id and -1 in
    /// task_status. Only load_scene_pack adds the unload count, pack state, device model and
    /// low-memory flag after the seconds since startup. Other phases send only the time.
    /// </summary>
    public void LogTollgateInfo(SceneLoadPhrase phrase, string res_unload_count = "0/0", bool pack_is_done = true)
    {
        int task_id = PluginMM.scene.model.scene_id;
        bool can_report = NeedReportTollgate(task_id);
        if (can_report)
        {
            bool is_low_mem = QualityUtils.IsLowMem;
            var msg = new PackReport.C2B_REPORT();
            msg.type = (int)ActionType.tollgate;
            msg.var1 = phrase.ToString();
            if (phrase == SceneLoadPhrase.load_scene_pack)
            {
                msg.var2 = string.Format(" {0}sec|{1}|{2}|{3}|{4}", Time.time, res_unload_count, pack_is_done, SystemInfo.deviceModel, is_low_mem);
            }
            else
            {
                msg.var2 = string.Format(" {0}sec", Time.time);
            }
            msg.task_id = task_id;
            msg.task_status = -1;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_REPORT, msg);
        }
    }

    /// <summary>
    /// Uses the same scene filter, but task_status carries phrase_id and var1 is always
    /// enter_scene.
    /// </summary>
    public void LogTollgatePhrase(int phrase_id)
    {
        int task_id = PluginMM.scene.model.scene_id;
        bool can_report = NeedReportTollgate(task_id);
        if (can_report)
        {
            var msg = new PackReport.C2B_REPORT();
            msg.task_id = task_id;
            msg.type = (int)ActionType.tollgate;
            msg.task_status = phrase_id;
            msg.var1 = SceneLoadPhrase.enter_scene.ToString();
            msg.var2 = string.Format(" {0}sec", Time.time);
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_REPORT, msg);
        }
    }

    /// <summary>
    /// The range is inclusive: 301001 and 301010 report, while 301011 does not.
    /// </summary>
    private bool NeedReportTollgate(int scene_id)
    {
        return scene_id >= 301001 && scene_id <= 301010;
    }

    /// <summary>
    /// Sent with no role or scene filter. var1 holds both remote dll and file-list versions, and
    /// var2 holds the second loader's file-list version.
    /// </summary>
    public void LogDllVersion()
    {
        var msg = new PackReport.C2B_REPORT();
        msg.task_id = 0;
        msg.type = (int)ActionType.dll_version;
        msg.task_status = 0;
        msg.var1 = string.Format("dll_ver:{0}, flist_ver:{1}", AppLoader.remote_version_info1.GetDllVer(), AppLoader.remote_version_info1.GetFlistVer());
        msg.var2 = string.Format("cdn_flist_ver:{0}", BaseAppLoader.remote_version_info2.GetFlistVer());
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_REPORT, msg);
    }
}
