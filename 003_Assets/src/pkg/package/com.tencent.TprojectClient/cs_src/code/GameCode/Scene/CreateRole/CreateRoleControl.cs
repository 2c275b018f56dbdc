/*
 * Drives the character-creation scene. It spawns one preview model for each of three professions,
 * moves the camera and walks a model out when a profession is chosen, and edits the chosen model's
 * gender, colours, hairstyle and facing before sending the create request. Appearance presets come
 * from one of two static six-entry tables picked by IsMajia, and FindConfig filters them by
 * is_open. RoleInfo holds each model's chosen values and its show effects and sounds, indexed by
 * gender 1 or 2. In a local scene, EnterScene must run before the other calls so that _pos_info,
 * _task_camera and _role_infos exist; in a non-local scene it instead starts a guide coroutine
 * that covers the move bar and then the skill bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;
using mygui2;
using mainui;
using easing;
using task_guide;
using scenario;
using Defines = entity.Defines;
using StrKV = property.StrKV;

partial class CreateRoleControl : SceneBehavior
{
    public partial class RoleConfig
    {
        /// <summary>
        /// One appearance preset. prof and gender are the lookup key used by FindConfig; the other
        /// values are equipment ids and the effect, sound and voice ids used on the preview model.
        /// </summary>
        public int prof;
        public int gender;
        public int avatar_equip_id;
        public int weapon_equip_id;
        public string play_effect_id;
        public int play_sound_id;
        public int play_voice_id;
        /// <summary>
        /// FindConfig returns null for a preset whose is_open is false unless App.is_test_169 is
        /// set. Every preset in the tables below keeps the default true.
        /// </summary>
        public bool is_open = true;

        public RoleConfig(int prof, int gender, int avatar_equip_id, int weapon_equip_id, string play_effect_id, int play_sound_id, int play_voice_id)
        {
            this.prof = prof;
            this.gender = gender;
            this.avatar_equip_id = avatar_equip_id;
            this.weapon_equip_id = weapon_equip_id;
            this.play_effect_id = play_effect_id;
            this.play_sound_id = play_sound_id;
            this.play_voice_id = play_voice_id;
        }
    }

    /// <summary>
    /// State for one preview model: the appearance choices sent with the create request, the
    /// presets for both genders, and the effects and sounds started for its show. An instance is
    /// passed to StartWalkOut as its IObjWalkOutCallback.
    /// </summary>
    public class RoleInfo : IObjWalkOutCallback
    {
        public int prof;
        public int hair_color;
        public int cloth_color;
        public int hairstyle;
        /// <summary>
        /// Indexed by gender, so slot 0 is unused and slot 1 or 2 is null when that preset is
        /// closed.
        /// </summary>
        public RoleConfig[] configs;

        public int cur_gender;
        /// <summary>
        /// Maps 1 to 2 and any other value, including 0, to 1.
        /// </summary>
        public int other_gender { get { return cur_gender == 1 ? 2 : 1; } }
        public ObjBehaviour obj;

        /// <summary>
        /// Position far above the scene where the other gender's effect and sound are parked, so
        /// they keep playing out of view.
        /// </summary>
        static readonly Vector3 hide_pos = new Vector3(0f, 1000f, 0f);
        /// <summary>
        /// Uses the same gender indexing as configs. Both arrays are created together in
        /// OnPlayEffect and cleared together in OnLeave, which OnChangeGender relies on when it
        /// reads _sounds after checking only _efts.
        /// </summary>
        SimpleEffect[] _efts;
        SoundInfo[] _sounds;

        public void OnPlayEffect()
        {
            // Stops any earlier show first, so repeated calls never stack effects or sounds.
            OnLeave();
            Transform trans = obj.transform;
            Vector3 start_pos = trans.position;
            if (_efts == null) _efts = new SimpleEffect[3];
            if (_sounds == null) _sounds = new SoundInfo[3];
            // Starts effects and sounds for both genders at once. Only the current gender's are
            // placed at the model, so a later gender switch only has to move them (see
            // OnChangeGender).
            for (int i = 1; i <= 2; ++i) {
                RoleConfig config = configs[i];
                if (config == null) continue;
                Vector3 cur_pos;
                bool is_cur_config = i == cur_gender;
                if (is_cur_config) cur_pos = start_pos;
                else cur_pos = hide_pos;
                Vector3 pos = cur_pos;

                if (config.play_effect_id != null)
                {
                    _efts[i] = BaseApp.simpleEffect.AddEffect(config.play_effect_id, pos, 0f, 10f, trans.forward);
                }

                if (config.play_sound_id > 0)
                {
                    // The sound is started at the model and then moved to pos, so the other
                    // gender's sound ends up at hide_pos.
                    SoundInfo sound = SoundManager.PlaySound(config.prof, start_pos, config.play_sound_id);
                    _sounds[i] = sound;
                    if (sound != null) {
                        sound.SetPos(pos);
                    }
                }

                // The voice line is not positional, so only the current gender plays one.
                if (is_cur_config && config.play_voice_id > 0)
                {
                    SoundManager.PlaySpeak(config.play_voice_id);
                }
            }
        }

        public void OnLeave()
        {
            if (_efts != null) {
                for (int i = 0; i < _efts.Length; ++i) {
                    SimpleEffect eft = _efts[i];
                    if (eft != null) eft.StopPlay();
                }
            }
            _efts = null;

            if (_sounds != null) {
                for (int i = 0; i < _sounds.Length; ++i) {
                    SoundInfo sound = _sounds[i];
                    if (sound != null) sound.Stop();
                }
            }
            _sounds = null;

            // Voice is stopped on every call, even when no show was started.
            SoundManager.StopSpeak();
        }

        public void OnChangeGender()
        {
            // With no show running there is nothing to move, and only the voice is stopped.
            if (_efts != null) {
                Transform trans = obj.transform;
                Vector3 start_pos = trans.position;
                // Swaps positions without restarting playback: the new current gender's effect and
                // sound move to the model, and the previous one's move to hide_pos.
                for (int i = 1; i <= 2; i++) {
                    SimpleEffect eft = _efts[i];
                    Vector3 pos;
                    if (i == cur_gender) pos = start_pos;
                    else pos = hide_pos;
                    if (eft != null)
                        eft.transform.position = pos;
                    if (_sounds[i] != null)
                        _sounds[i].SetPos(pos);
                }
            }
            SoundManager.StopSpeak();
        }
    }

    /// <summary>
    /// Both tables are built once at class load. GetRoleConfig picks one per call from IsMajia.
    /// </summary>
    static readonly RoleConfig[] s_role_configs = CreateRoleConfigs(false);
    static readonly RoleConfig[] s_role_configs2 = CreateRoleConfigs(true);
    static readonly Vector2 move_bar_thumb_pos = new Vector2(286f, 210f);
    static RoleConfig[] GetRoleConfig() { return IsMajia ? s_role_configs2 : s_role_configs; }
    /// <summary>
    /// Builds six presets, one per profession 1 to 3 and gender 1 to 2. The two variants differ
    /// only in avatar_equip_id.
    /// </summary>
    static RoleConfig[] CreateRoleConfigs(bool is_majia)
    {
        var configs = new RoleConfig[6];
        if (is_majia)
        {
            configs[0] = new RoleConfig(1, 1, 10130068, 100110041, "QequipFx3_71_1", 61001, 43001);
            configs[1] = new RoleConfig(1, 2, 10130068, 100110041, "QequipFx3_71_2", 64001, 43002);
            configs[2] = new RoleConfig(2, 1, 10130069, 100120041, "QequipFx3_Shoubao_1", 65001, 43003);
            configs[3] = new RoleConfig(2, 2, 10130069, 100120041, "QequipFx3_Shoubao_2", 62001, 43004);
            configs[4] = new RoleConfig(3, 1, 10130070, 100130041, "QequipFx3_Jiansheng_1", 63001, 43005);
            configs[5] = new RoleConfig(3, 2, 10130070, 100130041, "QequipFx3_Jiansheng_2", 66001, 43006);
        }
        else
        {
            configs[0] = new RoleConfig(1, 1, 10071004, 100110041, "QequipFx3_71_1", 61001, 43001);
            configs[1] = new RoleConfig(1, 2, 10071004, 100110041, "QequipFx3_71_2", 64001, 43002);
            configs[2] = new RoleConfig(2, 1, 10072007, 100120041, "QequipFx3_Shoubao_1", 65001, 43003);
            configs[3] = new RoleConfig(2, 2, 10072007, 100120041, "QequipFx3_Shoubao_2", 62001, 43004);
            configs[4] = new RoleConfig(3, 1, 10073005, 100130041, "QequipFx3_Jiansheng_1", 63001, 43005);
            configs[5] = new RoleConfig(3, 2, 10073005, 100130041, "QequipFx3_Jiansheng_2", 66001, 43006);
        }
        return configs;
    }

    /// <summary>
    /// Raised after the selected profession, the gender, a colour or the hairstyle changes, so
    /// listeners can refresh.
    /// </summary>
    public event Action CurrentRoleChangeEvent;
    public CreateRoleModel model;
        
    CreateRolePanel2 _create_role_panel2;
    Task _task_main;
    Task _task_guide;
    SceneResPack _res_pack;
    /// <summary>
    /// Filled in InitRoleModels in profession order, so profession p is at index p - 1. CurrentRole
    /// and SetCurrentRoleProf rely on this.
    /// </summary>
    List<RoleInfo> _role_infos;

    /// <summary>
    /// Registers this behaviour with the scene plugin and creates the two tasks that OnRestart
    /// stops.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(15, this);
        _task_main = new Task(true);
        _task_guide = new Task(true);
    }

    public override void OnRestart()
    {
        HidePanels(new IShow[] { _create_role_panel2 });
        _task_main.Stop();
        _task_guide.Stop();
    }

    /// <summary>
    /// Resets the selection to profession 0, meaning none, and spawns professions 1, 2 and 3 in
    /// that order, which fixes their indexes in _role_infos. Starting genders are fixed here;
    /// passing 0 to AddRole would pick one at random.
    /// </summary>
    void InitRoleModels()
    {
        _role_infos = new List<RoleInfo>();
        _cur_role_prof = 0;
        _cur_obj = null;
        AddRole(1, 1);
        AddRole(2, 2);
        AddRole(3, 1);
    }

    /// <summary>
    /// Created lazily by ResetAngle and reused for every later reset.
    /// </summary>
    Task _reset_angle_task;
    SelectRolePosInfo _pos_info;
    Task _task_camera;
    /// <summary>
    /// Spawns one preview model at its home slot, role_arr[prof - 1, 0], using the preset for
    /// init_gender, and records its appearance defaults in a new RoleInfo.
    /// </summary>
    void AddRole(int prof, int init_gender)
    {
        if (init_gender == 0)
        {
            // Random.Range with int bounds excludes the upper bound, so this yields 1 or 2.
            init_gender = UnityEngine.Random.Range(1, 3);
        }

        RoleConfig config_male = FindConfig(prof, 1);
        RoleConfig config_female = FindConfig(prof, 2);
        // Indexed by gender so that RoleInfo.configs[cur_gender] works directly; slot 0 stays
        // null.
        RoleConfig[] configs_holder = new RoleConfig[3];
        configs_holder[1] = config_male;
        configs_holder[2] = config_female;
        RoleConfig config = configs_holder[init_gender];

        entity.CharacterListBase ch_info = new entity.CharacterListBase();
        ch_info.prof = prof;
        ch_info.gender = init_gender;
        ch_info.avatar_id = config.avatar_equip_id;
        ch_info.weaponid = config.weapon_equip_id;

        // Default hairstyle and hair colour for each profession. ChangeDetailPhrase restores the
        // same values when leaving custom mode.
        if (ch_info.prof == 3)
        {
            ch_info.hairstyle = 3;
            ch_info.hair_color = 3;
            ch_info.cloth_color = 1;
        }
        else if (ch_info.prof == 2)
        {
            ch_info.hairstyle = 2;
            ch_info.hair_color = 2;
            ch_info.cloth_color = 1;
        }
        else
        {
            ch_info.hairstyle = 6;
            ch_info.hair_color = 1;
            ch_info.cloth_color = 1;
        }

        int prof_idx = prof - 1;
        // Column 0 of role_arr is the home slot; column 1 is the walk-out target used by
        // SetCurrentRoleProf.
        Transform t = _pos_info.role_arr[prof_idx, 0].transform;
        var obj = PluginMM.scene.LocalAI_AddCharacterBase(ch_info, t);
        RoleInfo role = new RoleInfo();
        role.prof = prof;
        role.configs = configs_holder;
        role.cur_gender = init_gender;
        role.obj = obj;
        RoleInfo role_info = role;
        // Copied from ch_info so that CreateRole sends these defaults if the player never edits
        // them.
        role_info.hair_color = ch_info.hair_color;
        role_info.hairstyle = ch_info.hairstyle;
        role_info.cloth_color = ch_info.cloth_color;

        _role_infos.Add(role_info);
    }

    int _cur_role_prof;
    ObjBehaviour _cur_obj;
    /// <summary>
    /// Compares BuilderConfig.area_id with Defines.AreaIDMajia, which decides which preset table is
    /// used.
    /// </summary>
    public static bool IsMajia
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return BuilderConfig.area_id == Defines.AreaIDMajia; }
    }

    /// <summary>
    /// Selects a profession, where 0 means none. Re-selecting the current one only resumes its
    /// walk-out. Otherwise the previous model walks back to its home slot, the camera eases over
    /// 0.5 s to camera_arr[prof] (index 0 is the overview), and the new model walks to its target
    /// slot.
    /// </summary>
    public void SetCurrentRoleProf(int prof)
    {
        if (prof == _cur_role_prof)
        {
            if (_cur_obj != null)
            {
                _cur_obj.ContinueWalkOut();
            }
            return;
        }

        if (_cur_obj != null)
        {
            // _cur_role_prof still holds the old profession here, so this is the old model's home
            // slot.
            GameObject back_obj = _pos_info.role_arr[_cur_role_prof - 1, 0];
            _cur_obj.StartWalkBack(back_obj.transform);
            _cur_obj = null;
        }

        _cur_role_prof = prof;
        int idx = prof;
        GameObject camera_obj = _pos_info.camera_arr[idx];
        _task_camera.Start(PluginMM.camera.MoveTo(camera_obj, 0.0f, 0.5f, Circ.easeOut));

        if (prof > 0)
        {
            RoleInfo info = _role_infos[prof - 1];
            RoleConfig config = info.configs[info.cur_gender];
            GameObject walk_obj = _pos_info.role_arr[prof - 1, 1];
            _cur_obj = info.obj;
            _cur_obj.StartWalkOut(walk_obj.transform, info);
        }

        if (CurrentRoleChangeEvent != null)
        {
            CurrentRoleChangeEvent();
        }
    }

    /// <summary>
    /// camera_arr holds the overview at 0, one view per profession at 1 to 3, and head views at
    /// prof + 3 * gender. Example: profession 2 as gender 1 uses index 5 and as gender 2 uses index
    /// 8; b false returns to index 2. A profession must be selected.
    /// </summary>
    public void CameraLookHead(bool b)
    {
        int idx;
        RoleInfo role = _role_infos[_cur_role_prof - 1];
        if (b)
            idx = _cur_role_prof + 3 * role.cur_gender;
        else
            idx = _cur_role_prof;
        GameObject obj = _pos_info.camera_arr[idx];
        _task_camera.Start(PluginMM.camera.MoveTo(obj, 0.0f, 0.5f, Circ.easeOut));
    }

    /// <summary>
    /// Switches the current model between two modes. In custom mode the avatar and weapon ids are
    /// cleared to 0 and every other profession's model is hidden. In preset mode the preset
    /// equipment and default hair for its profession and gender are restored and all models are
    /// shown. OnChangeAppearData applies either case.
    /// </summary>
    public void ChangeDetailPhrase(bool use_custom)
    {
        RoleAppearData data = _cur_obj.Data.appear as RoleAppearData;
        if (use_custom)
        {
            data.avatar_id = 0;
            data.weaponid = 0;
            foreach (RoleInfo info in _role_infos)
            {
                if (info.prof != _cur_role_prof)
                {
                    info.obj.AppearVisibleLogic = false;
                }
            }
        }
        else
        {
            // Uses the gender from the model's appear data rather than RoleInfo.cur_gender;
            // ChangeGender keeps the two in step.
            RoleConfig config = FindConfig(_cur_role_prof, data.gender);
            data.avatar_id = config.avatar_equip_id;
            data.weaponid = config.weapon_equip_id;
            if (data.prof == 3)
            {
                data.hairstyle = 3;
                data.hair_color = 3;
            }
            else if (data.prof == 2)
            {
                data.hairstyle = 2;
                data.hair_color = 2;
            }
            else
            {
                data.hairstyle = 6;
                data.hair_color = 1;
            }
            data.cloth_color = 1;
            foreach (RoleInfo info in _role_infos)
            {
                info.obj.AppearVisibleLogic = true;
            }
        }
        _cur_obj.OnChangeAppearData();
    }

    public void ChooseColor()
    {
        _cur_obj.ChooseColor();
    }
    /// <summary>
    /// Rotates relative to the current facing, so each call adds angle degrees to the local yaw.
    /// </summary>
    public void ChangeAngle(float angle)
    {
        RoleInfo info = CurrentRole;
        if (null == info) { return; }
        ObjBehaviour obj = info.obj;
        Vector3 localEulerAngles = obj.transform.localEulerAngles;
        localEulerAngles.y += angle;
        obj.transform.localEulerAngles = localEulerAngles;
    }
    /// <summary>
    /// Restarts the turn-back animation. A running one is stopped first so two coroutines never
    /// write the rotation at once.
    /// </summary>
    public void ResetAngle()
    {
        RoleInfo info = CurrentRole;
        if (info == null) { return; }
        if (null == _reset_angle_task)
        {
            _reset_angle_task = new Task(true);
        }
        if (_reset_angle_task.IsRunning)
        {
            _reset_angle_task.Stop();
        }
        _reset_angle_task.Start(_ResetAngle(info.obj));
    }
    /// <summary>
    /// Turns the model back to a yaw of 90 degrees at 720 degrees per second, taking the shorter
    /// way.
    /// </summary>
    IEnumerator _ResetAngle(ObjBehaviour obj)
    {
        // The callback registered here sets the yaw to exactly 90, which removes the overshoot of
        // the final step.
        Task.SetLeave(() => {
            obj.transform.localEulerAngles = new Vector3(0, 90, 0);
        });
        Vector3 e = obj.transform.localEulerAngles;
        // Normalizes to [0, 360), because % keeps the sign of a negative angle: -30 becomes 330.
        e.y = e.y % 360f;
        if (e.y < 0f) {
            e.y = e.y + 360f;
        }
        const float speed = 720.0f;
        // Examples: at 60 it climbs to 90. At 300 it climbs through 360 to 450, the same facing as
        // 90, which is a 150 degree turn instead of 210. At 180 it descends to 90.
        if (e.y <= 90f || e.y >= 270f)
        {
            if (e.y < 90f)
            {
                while (e.y < 90f)
                {
                    e.y = e.y + Time.deltaTime * speed;
                    obj.transform.localEulerAngles = e;
                    yield return null;
                }
            }
            else
            {
                while (e.y < 450f)
                {
                    e.y = e.y + Time.deltaTime * speed;
                    obj.transform.localEulerAngles = e;
                    yield return null;
                }
            }
        }
        else
        {
            while (e.y > 90f)
            {
                e.y = e.y - Time.deltaTime * speed;
                obj.transform.localEulerAngles = e;
                yield return null;
            }
        }
    }
    /// <summary>
    /// color_id is the panel's 0-based choice and is stored 1-based, so choice 0 becomes 1. It is
    /// written to the appear data for display and to RoleInfo for the create request. Any tab other
    /// than hair or cloth colour sets the hairstyle.
    /// </summary>
    public void ChangeColor(int color_id, CreateRolePanel2.TabType tab_type)
    {
        RoleInfo info = CurrentRole;
        if (null == info) { return; }
        ObjBehaviour obj = info.obj;
        color_id++;
        RoleAppearData data = obj.Data.appear as RoleAppearData;
        if (tab_type == CreateRolePanel2.TabType.haircolor)
        {
            data.hair_color = color_id;
            info.hair_color = color_id;
        }
        else if (tab_type == CreateRolePanel2.TabType.clothcolor)
        {
            data.cloth_color = color_id;
            info.cloth_color = color_id;
        }
        else
        {
            data.hairstyle = color_id;
            info.hairstyle = color_id;
        }
        obj.OnChangeAppearData();

        if (CurrentRoleChangeEvent != null) { CurrentRoleChangeEvent(); }
    }
    /// <summary>
    /// Flips the current model to the other gender if that preset is open, and otherwise shows a
    /// tip. The animation status is saved before OnChangeAppearData and restored after it so the
    /// model keeps its current animation. RoleInfo.OnChangeGender then swaps the effect and sound
    /// positions.
    /// </summary>
    public void ChangeGender()
    {
        RoleInfo info = CurrentRole;
        if (info == null) return;
        int other_gender = info.other_gender;
        RoleConfig config = info.configs[other_gender];
        if (config == null)
        {
            BaseMM.notice.ShowTip(Lang.GetString("__TXT__45001"), false);
            return;
        }
        ObjBehaviour obj = info.obj;
        object status = obj.SaveCustomAnimStatus();
        info.cur_gender = other_gender;
        RoleAppearData data = obj.Data.appear as RoleAppearData;
        data.gender = (byte)other_gender;
        data.avatar_id = config.avatar_equip_id;
        data.weaponid = config.weapon_equip_id;
        obj.OnChangeAppearData();
        obj.RestoreCustomAnimStatus(status);
        info.OnChangeGender();
        if (CurrentRoleChangeEvent != null)
        {
            CurrentRoleChangeEvent();
        }
    }
    /// <summary>
    /// Makes the same check as the start of ChangeGender, for use in enabling the control.
    /// </summary>
    public bool CanChangeGender()
    {
        RoleInfo info = CurrentRole;
        if (info == null) return false;
        int other_gender = info.other_gender;
        RoleConfig config = info.configs[other_gender];
        return config != null;
    }
    /// <summary>
    /// Returns the first preset in the active table that matches prof and gender, or null when none
    /// matches or the match is closed. App.is_test_169 ignores is_open.
    /// </summary>
    RoleConfig FindConfig(int prof, int gender)
    {
        RoleConfig result = null;
        RoleConfig[] configs = GetRoleConfig();
        RoleConfig found = System.Array.Find(configs, delegate(RoleConfig x)
        {
            return x.prof == prof && x.gender == gender;
        });
        bool isopen = true;
        if (found != null)
        {
            isopen = found.is_open;
        }
        if (App.is_test_169)
        {
            isopen = true;
        }
        if (isopen)
        {
            result = found;
        }
        return result;
    }
    /// <summary>
    /// Null while profession 0 is selected; otherwise relies on _role_infos being in profession
    /// order.
    /// </summary>
    public RoleInfo CurrentRole
    {
        get
        {
            if (0 == _cur_role_prof)
            {
                return null;
            }

            return _role_infos[_cur_role_prof - 1];
        }
    }
    /// <summary>
    /// Requests a generated nickname for the current gender, or for gender 1 when nothing is
    /// selected. It does nothing when check_freq is set and TimeUtils.CheckFreq refuses, or when
    /// the select-role model has random nicknames turned off.
    /// </summary>
    public void SendGetNick(bool check_freq)
    {
        bool can_send = true;
        if (check_freq)
        {
            can_send = TimeUtils.CheckFreq("get_nick", 1);
        }
        if (!can_send) return;
        if (!PluginMM.select_role.model.is_rand_nick) return;
        RoleInfo role = CurrentRole;
        int gender = role != null ? role.cur_gender : 1;
        PluginMM.create_role.model.SendGetNick(gender);
    }
    public void StartCreateRole()
    {
        BaseMM.report.ReportPhase(GamePhase.BeforeCreateRole);
        _task_main.Start(_CreateRole());
    }
    /// <summary>
    /// Waits for the common data set, runs the create-role post-load, then enters the local scene
    /// in which EnterScene sets up the preview models.
    /// </summary>
    IEnumerator _CreateRole()
    {
        Log.LogGameState("region1 end load data");
        yield return Task.Call(LoadDataState.WaitData(StrKV.A_COMMON_1));
        DB.PostLoad_CreateRole();
        PluginMM.scene.EnterLocalScene(10020);
    }
    /// <summary>
    /// Throttled by TimeUtils.CheckFreq. An empty nickname shows a tip, and nothing is sent unless
    /// a profession is selected.
    /// </summary>
    public void CreateRole(string nick)
    {
        if (!TimeUtils.CheckFreq(StrKV.A_COMMON_1, 3))
        {
            return;
        }
        if (string.IsNullOrEmpty(nick))
        {
            BaseMM.notice.ShowTip(Lang.GetString("__TXT__45003"), false);
            return;
        }
        RoleInfo role = CurrentRole;
        if (role == null) return;
        _task_main.Start(_CreateRole(nick, role));
    }
    /// <summary>
    /// Sends the request with the RoleInfo's gender, profession, colours and hairstyle, then polls
    /// model.created_ret each frame for up to 5 s. A timeout shows a tip, and a zero created_gcid
    /// ends without moving on; otherwise it enters the next scene.
    /// </summary>
    IEnumerator _CreateRole(string nick, RoleInfo role)
    {
        UIManager.LockScreen();
        // The screen stays locked for the whole request, and this leave callback unlocks it,
        // including on the timeout and error exits.
        Task.SetLeave(() => {
            UIManager.UnlockScreen();
        });
        int gcid = 0;
        model.SendCreateRole(nick, gcid, role.cur_gender, role.prof, role.hair_color, role.cloth_color, role.hairstyle);
        BaseMM.report.ReportPhase(GamePhase.CreateRoleSucc);
        float timeout_t = Time.time + 5.0f;
        while (!model.created_ret)
        {
            if (Time.time >= timeout_t)
            {
                Log.LogError("region1 create role err as timeout");
                BaseMM.notice.ShowTip(Lang.GetString("__TXT__45017"), false);
                yield break;
            }
            yield return null;
        }
        long user_id = model.created_gcid;
        if (user_id == 0)
        {
            Log.LogError("region1 create role err as no gcid");
            yield break;
        }
        EnterNextScene();
    }
    /// <summary>
    /// Returns to role selection when the account has a role, and otherwise defers to the
    /// select-role back action.
    /// </summary>
    public void ClickBack()
    {
        if (PluginMM.select_role.HasRole) PluginMM.select_role.StartSelectRole();
        else PluginMM.select_role.ClickBack();
    }
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.CreateRole;
    }
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }
    /// <summary>
    /// Adds to the scene pack the show animations, effect prefab and sound of every preset in the
    /// active table, plus one shared effect, so the models and OnPlayEffect find them loaded. A
    /// preset whose resource id is not positive skips only the animations.
    /// </summary>
    public override void CollectDepends(SceneResPack pack)
    {
        base.CollectDepends(pack);
        var configs = GetRoleConfig();
        for (int i = 0; i < configs.Length; ++i)
        {
            RoleConfig config = configs[i];
            int role_avatar_id = ObjUtils.GetRoleResId(config.avatar_equip_id, config.gender, config.prof);
            if (role_avatar_id > 0)
            {
                pack.AddRoleCustomAnimClip(role_avatar_id, "clothshow");
                pack.AddRoleCustomAnimClip(role_avatar_id, "clothidle");
                pack.AddRoleCustomAnimClip(role_avatar_id, "clothstand");
            }
            if (null != config.play_effect_id)
            {
                pack.AddPrefab(PrefabType.SimpleEffect, config.play_effect_id);
            }
            if (config.play_sound_id > 0)
            {
                pack.AddAudio(config.play_sound_id);
            }
        }
        pack.AddPrefab(PrefabType.SimpleEffect, "QequipFx3_Lizi");
    }
    /// <summary>
    /// In a non-local scene it only starts the game. In the local scene _pos_info and _task_camera
    /// are created before InitRoleModels and SetCurrentRoleProf, because both read them.
    /// </summary>
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "create_role_behaviour");
        _has_start_game = false;
        scenario.PathGuideBehaviour.ShowEndEffect = true;
        bool is_local_scene = PluginMM.scene.model.is_local_scene;
        if (!is_local_scene)
        {
            StartGame();
            return;
        }
        _pos_info = new SelectRolePosInfo();
        _pos_info.InitPos();
        _task_camera = SceneTask.Add();
        GameObject arr_idx;
        arr_idx = _pos_info.camera_arr[0];
        PluginMM.camera.SetPos(arr_idx);
        SoundManager.SetTarget(arr_idx.transform, 2.0f);
        InitRoleModels();
        ShowPanel<CreateRolePanel2>(ref _create_role_panel2, true);
        // InitRoleModels already set _cur_role_prof to 0, so this call takes the same-profession
        // branch. With no current model, it returns without moving the camera or raising
        // CurrentRoleChangeEvent.
        SetCurrentRoleProf(0);
        PluginMM.scene.ShowSceneLight();
    }
    /// <summary>
    /// Drops per-scene state so CurrentRole returns null and a later EnterScene rebuilds
    /// everything.
    /// </summary>
    public override void LeaveScene()
    {
        _cur_obj = null;
        _task_camera = null;
        _pos_info = null;
        _task_guide.Stop();
        _cur_role_prof = 0;
        _role_infos = null;
        scenario.PathGuideBehaviour.ShowEndEffect = false;
    }
    bool _has_start_game;
    /// <summary>
    /// Runs at most once per scene entry, since EnterScene clears _has_start_game. It loads the
    /// player role's resources, starts the guide, preloads the next scene and sends the create_role
    /// game event.
    /// </summary>
    void StartGame()
    {
        if (_has_start_game)
        {
            return;
        }
        Log.LogGameState("region1 double start game");
        _has_start_game = true;
        BaseMM.report.ReportPhase(GamePhase.EnterGame);
        SceneBase scene = PluginMM.scene.model.scene_base;
        SceneResPack pack_role = new SceneResPack(scene, false, false);
        Character info = PluginMM.role.model.role;
        pack_role.AddRole(info.prof, 0);
        Task.Run(pack_role.LoadAll());
        _task_guide.Start(_Guide_Main());
        PluginMM.scene.PreLoadScene(10021);
        PluginMM.scenario.SendGameEvent("create_role");
    }
    public override bool UseClientJiTui()
    {
        return true;
    }
    /// <summary>
    /// Ignored once the game has started. While the panel is on the profession step, touching a
    /// model selects that model's profession.
    /// </summary>
    public override bool OnTouchObject(ObjBehaviour obj)
    {
        if (_has_start_game)
        {
            return false;
        }
        if (_create_role_panel2.IsSelectProf())
        {
            byte prof = ((RoleAppearData)obj.Data.appear).prof;
            SetCurrentRoleProf(prof);
        }
        return true;
    }
    public override bool OnPressBack()
    {
        return true;
    }
    /// <summary>
    /// Asks for confirmation before entering the next scene.
    /// </summary>
    public override void OnClickLeave()
    {
        CommonMessagePanel.ShowCustom1(null, Lang.GetString("__TXT__34012"), Lang.GetString("__TXT__70007"), new Action(EnterNextScene));
    }

    void EnterNextScene()
    {
        PluginMM.scene.EnterScene(10021);
    }

    protected override ObjCampType OnGetCamp_FighterVsFighter(ObjData self, ObjData target)
    {
        return GetCampByZhenYing(self, target);
    }

    /// <summary>
    /// Only the main role is revived, through the local AI; other deaths are left alone.
    /// </summary>
    public override void OnObjectDead(ObjBehaviour obj)
    {
        if (!obj.IsMainRole)
            return;

        PluginMM.obj.LocalAI_DoRelive(obj);
    }

    /// <summary>
    /// Runs the two guide steps in order; the skill bar step starts only after the move bar step
    /// ends.
    /// </summary>
    IEnumerator _Guide_Main()
    {
        yield return Task.Call(_Guide_UseMoveBar());
        yield return Task.Call(_Guide_UseSkillBar());
    }

    /// <summary>
    /// Waits for the move bar, disables background touches and points a tip at the bar. The tip is
    /// hidden while the bar is held and shown again, with the bar at full opacity, when it is
    /// released. The step ends when autoPlay starts talking, and the leave callback restores
    /// touches, hides the tip and clears ShowEndEffect.
    /// </summary>
    IEnumerator _Guide_UseMoveBar()
    {
        while (!PluginMM.mainui.move_bar.Visible)
        {
            yield return null;
        }
        BackgroundPanel bg = PluginMM.mainui.background_panel;
        bg.mouseEnabled = false;
        MoveBarBehaviour move_bar = PluginMM.mainui.move_bar.behaviour;
        ArrowTipPanel tip = new ArrowTipPanel();
        tip.SetInfo(move_bar.BackRT, ArrowType.Left, Lang.GetString("__TXT_65070"), null, false, false, true, true);
        Task.SetLeave(() => {
            bg.mouseEnabled = true;
            tip.Hide();
            scenario.PathGuideBehaviour.ShowEndEffect = false;
        });
        while (!PluginMM.autoPlay.IsTalking)
        {
            bool is_dirction_use = move_bar.IsDown;
            if (is_dirction_use)
            {
                tip.Hide();
            }
            else
            {
                move_bar.SetAlpha(1f);
                tip.SetMoveInfo(new Vector2(100f, 50f));
                if (!tip.IsShow)
                {
                    tip.Show();
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Waits for the create-success trigger to reach state 2. It then highlights every skill icon
    /// that has a skill, giving sort_id 0 its own effect, points a tip at the fourth icon and waits
    /// until any skill hit raises TotalHitCount.
    /// </summary>
    IEnumerator _Guide_UseSkillBar()
    {
        while (PluginMM.scenario.GetTriggerState(Defines.TASK_CREATE_SUCC) != 2)
        {
            yield return null;
        }

        SkillBarLogic skill_bar = PluginMM.mainui.skill_bar;
        List<SkillIconBehaviour> skill_list = skill_bar.skill_list;
        List<SimpleEffect> eft_list = new List<SimpleEffect>();
        foreach (SkillIconBehaviour skill in skill_list)
        {
            SkillBase skill_base = skill.skill_base;
            if (skill_base == null) continue;
            bool is_prior = skill_base.sort_id == 0;
            string eft_id;
            if (is_prior)
            {
                eft_id = "KongXia3_Guide_2";
            }
            else
            {
                eft_id = "KongXia3_Guide_1";
            }
            SimpleEffect eft = BaseApp.simpleEffect.AddEffect(eft_id, Vector3.zero, 0, 0, null, skill.transform, null, true);
            eft_list.Add(eft);
        }

        ArrowTipPanel tip = new ArrowTipPanel();
        // Indexes the fourth entry, so the skill bar needs at least four icons at this point.
        tip.SetInfo(skill_list[3].transform as RectTransform, ArrowType.Right, Lang.GetString("__TXT_65071"), null, false, true, false, false);
        tip.Show();
        Task.SetLeave(() => {
            foreach (SimpleEffect eft in eft_list) eft.StopPlay();
            tip.Hide();
        });

        int last_skill_hit = SkillIconBehaviour.TotalHitCount;
        while (last_skill_hit == SkillIconBehaviour.TotalHitCount)
        {
            yield return null;
        }
        yield return 1000;
    }

    public CreateRoleControl()
    {
    }
}
