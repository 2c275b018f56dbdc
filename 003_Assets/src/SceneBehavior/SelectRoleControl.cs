/*
 * Drives the role-selection scene: it fetches the account's role list, waits for game data, and
 * then routes to role creation, role selection, or straight into the game. The work runs as
 * coroutines on one shared Task, which OnAppInit creates and OnRestart stops. EnterScene places
 * the camera, spawns a single preview character and shows the panel. Later role switches reuse
 * that character and raise CurrentRoleChangeEvent. The chosen role's gcid is stored per account,
 * so the next visit selects it first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;

class SelectRoleControl : SceneBehavior
{
    public SelectRoleModel model;

    SelectRolePanel2 _select_role_panel2;

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_SELECT_ROLE, this);

        task = new Task(true);
    }

    public override void OnRestart()
    {
        HidePanels(_select_role_panel2);

        task.Stop();
    }

    /// <summary>
    /// 是否有（已经获取了）角色数据
    /// </summary>
    public bool HasRole
    {
        get
        {
            return model.role_list != null && model.role_list.Count > 0;
        }
    }

    Task task;

    /// <summary>
    /// 预先加载出游戏数据
    /// </summary>
    public void Start()
    {
        task.Start(_Start());
    }

    IEnumerator _Start()
    {
        BaseMM.big_loading.SetLoadingTitle(Lang.GetString("正在加载角色信息"));

        // The reply fills model.role_list asynchronously, and the loop below polls each frame
        // until it is no longer null.
        model.SendGetRoleList();

        BaseMM.report.ReportPhase(GamePhase.GetRoleList, null);

        // 等待协议返回
        while (model.role_list == null)
        {
            yield return null;
        }

        BaseMM.big_loading.SetLoadingTitle(Lang.GetString("正在初始化界面"));

        yield return Task.Call(LoadDataState.WaitData(Global.data_dir));

        DB.PostLoad_SelectRole();

        // The branch order matters. With no roles the player must create one. A nonzero
        // online_gcid means a role is already online, so selection is skipped.
        if (model.role_list.Count == 0)
        {
            // 进入创建角色流程
            PluginMM.create_role.StartCreateRole();
        }
        else if (model.online_gcid == 0)
        {
            StartSelectRole();
        }
        else
        {
            // 已经在游戏中，直接进入
            PluginMM.plugin_loader.EnterGame(model.online_gcid, 0);
        }
    }

    public void StartSelectRole()
    {
        BaseMM.report.ReportPhase(GamePhase.SelectRole, null);

        task.Start(_SelectRole());
    }

    IEnumerator _SelectRole()
    {
        Log.LogGameState("进入");

        // This waits for the same data as _Start, so it also covers callers that reach
        // StartSelectRole without going through _Start.
        yield return Task.Call(LoadDataState.WaitData(Global.data_dir));

        PluginMM.scene.EnterLocalScene(10010);
    }

    /// <summary>
    /// 从角色选择 进入 游戏
    /// </summary>
    public void EnterGame()
    {
        if (_cur_cb == null)
        {
            return;
        }

        // Calls are throttled by this key, so repeated clicks within the 2000 interval are dropped
        // before a second EnterGame can start.
        if (!TimeUtils.CheckFreq("SelectRoleControl.EnterGame", 2000))
        {
            return;
        }

        long gcid = _cur_cb.gcid;

        // The gcid is saved before entering, so InitRoleModes picks this role on the next visit.
        SaveDefaultRoleGcid(gcid);

        PluginMM.plugin_loader.EnterGame(gcid, 0);
    }

    /// <summary>
    /// 不能在这个画面里退出去(只能重登录)
    /// </summary>
    public void ClickBack()
    {
        BaseMM.base_loader.Restart(RestartType.BackToLogin, false);
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.None;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.None;
    }

    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "进入 - 初始化镜头点位");

        _pos_info = new SelectRolePosInfo();
        _pos_info.InitPos();

        PluginMM.camera.SetPos(_pos_info.camera_arr[2]);

        InitRoleModes();

        this.ShowPanel(ref _select_role_panel2, true);

        PluginMM.scene.ShowSceneLight();

        // This runs after InitRoleModes, so last_login_role replaces the saved-gcid choice
        // whenever it is non-null and a different object.
        SetCurrentRole(model.last_login_role);

        // Preloading scene 10020 is skipped when the model forbids creating another role.
        if (model.CanCreateNewRole() == false)
        {
            return;
        }

        PluginMM.scene.PreLoadScene(10020);
    }

    public event Action CurrentRoleChangeEvent;

    void InitRoleModes()
    {
        // Clearing the current role first stops SetCurrentRole's same-role check from skipping the
        // first assignment.
        this._cur_cb = null;

        entity.CharacterListBase cb = null;

        List<entity.CharacterListBase> list = PluginMM.select_role.model.role_list;

        long gcid = GetDefaultRoleGcid();

        if (gcid != 0)
        {
            // 找到gcid对应的角色
            cb = list.Find( ( entity.CharacterListBase x ) => x.gcid == gcid );
        }

        if (cb == null)
        {
            // 找不到就用第一个角色
            cb = list[0];
        }

        SetCurrentRole(cb);
    }

    SelectRolePosInfo _pos_info;
    entity.CharacterListBase _cur_cb;//当前显示出来的角色
    ObjBehaviour _cur_obj;
    Quaternion _init_rot;

    /// <summary>
    /// 切换角色
    /// </summary>
    /// <param name="cb"></param>
    public void SetCurrentRole(entity.CharacterListBase cb)
    {
        // A null role or the same object changes nothing and raises no event.
        if (cb == null || _cur_cb == cb)
        {
            return;
        }

        _cur_cb = cb;

        if (_cur_obj != null)
        {
            // A role switch reuses the one preview object. It copies the new appearance into its
            // data and undoes any rotation the player applied.
            RoleAppearData.FromCharacterBase( cb, _cur_obj.Data.appear as RoleAppearData );

            _cur_obj.OnChangeAppearData();

            _cur_obj.transform.localRotation = _init_rot;
        }
        else
        {
            Transform tran = _pos_info.role_arr[1, 1].transform;

            _cur_obj = PluginMM.scene.LocalAI_AddCharacterBase(cb, tran);
            // The spawn rotation is kept so later role switches can restore it.
            _init_rot = _cur_obj.transform.localRotation;
        }

        if (CurrentRoleChangeEvent != null)
        {
            CurrentRoleChangeEvent();
        }
    }

    public CharacterListBase GetCurrentRole()
    {
        return _cur_cb;
    }

    /// <summary>
    /// 角色旋转
    /// </summary>
    /// <param name="angle"></param>
    public void RotateRole_OffsetY(float angle)
    {
        if (_cur_obj == null)
        {
            return;
        }

        Transform tran = _cur_obj.transform;

        // Rotate adds the angle to the current rotation, so repeated calls accumulate until the
        // next role switch resets it.
        tran.Rotate(0, angle, 0);
    }

    /// <summary>
    /// 标记上一次成功选择的 gcid
    /// </summary>
    /// <returns></returns>
    static long GetDefaultRoleGcid()
    {
        string pid = BaseMM.login.model.account_info.pid;
        string str = "last_role_gcid@" + pid;

        // A result of 0 means no role was saved for this account.
        return MyPlayerPrefs.GetLong(str, 0);
    }

    static void SaveDefaultRoleGcid(long gcid)
    {
        string pid = BaseMM.login.model.account_info.pid;
        string str = "last_role_gcid@" + pid;

        MyPlayerPrefs.SetLong(str, gcid);
    }
}
