/*
 * Runs the client side of a mineral-war attack scene. Entering the scene starts a coroutine that
 * asks for enemy data, simulates a fight against the helper if there is one and then against the
 * owner, sends the outcome, waits for the server's result and shows it in a panel. PrepareEnter
 * and LeaveBehavior turn the fight-scene notice on and off, and LeaveScene stops the coroutine.
 * The coroutine shares state through the mineral-war model's enemy and result fields, which it
 * clears at start and end, and through _fight_once_result, which each simulated fight writes and
 * _StartPk reads right after.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using mygui2;

class MineralWarSceneControl : SceneBehavior
{
    /// <summary>
    /// The self side stands at x 13 and the target side at x 40, with each pet 2 units below its
    /// role on z.
    /// </summary>
    static readonly Vector3 pos_self_role = new Vector3(13f, 6f, 17f);
    static readonly Vector3 pos_self_pet = new Vector3(13f, 6f, 15f);
    static readonly Vector3 pos_target_role = new Vector3(40f, 6f, 17f);
    static readonly Vector3 pos_target_pet = new Vector3(40f, 6f, 15f);

    private Task _task;
    /// <summary>
    /// Set by _DoFightOnce when it finishes and read by _StartPk straight after each call, so it
    /// holds the latest fight only.
    /// </summary>
    private bool _fight_once_result;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        _task = new Task(true);

        // Subscribed once at init, and it only acts while the current scene is a mineral-war
        // scene.
        PluginMM.globak_pk.DisconnectEvent += OnGlobalPkDisconnect;

        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_MINERAL_WAR, this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnGlobalPkDisconnect()
    {
        if (PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_MINERAL_WAR)
        {
            PluginMM.scene.MoveToLastScene();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Objects with a master, such as pets, resolve to the master's id: a pet with
        // master_aoi_id 7 and a role with aoi_id 7 are Friends, and any two different resolved ids
        // are Enemies.
        int id_self = (self.master_aoi_id == 0) ? self.aoi_id : self.master_aoi_id;
        int id_target = (target.master_aoi_id == 0) ? target.aoi_id : target.master_aoi_id;
        return (id_self != id_target) ? ObjCampType.Enemy : ObjCampType.Friend;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void PrepareEnter()
    {
        PluginMM.minera_war.RegisterNotice(mineral_war.NoticeReason.FightScene, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveBehavior()
    {
        PluginMM.minera_war.RegisterNotice(mineral_war.NoticeReason.FightScene, false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void EnterScene()
    {
        _task.Start(_StartPk());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void LeaveScene()
    {
        _task.Stop();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnClickLeave()
    {
        AskAndLeave(null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator _StartPk()
    {
        var model = PluginMM.minera_war.model;
        model.enemy_data_helper = null;
        model.enemy_data_owner = null;
        model.fight_result = null;
        bool has_send_result = false;
        // Sends a loss with fight_owner false through Task.SetLeave unless has_send_result is
        // already set, so it never repeats the report sent after the fights.
        Task.SetLeave(() =>
        {
            if (has_send_result)
            {
                return;
            }
            model.SendAttackResult(false, false);
        });

        // Polls every frame until the owner data arrives; the helper is then read once, and null
        // means there is no helper fight.
        model.SendGetEnemyData();
        while (model.enemy_data_owner == null)
        {
            yield return null;
        }

        // is_win stays null when the helper is beaten or absent, which sends play on to the owner
        // fight. A helper loss reports (false, false) without fighting the owner, and a helper win
        // shows the win panel and then reports the owner fight with fight_owner true.
        bool? is_win = null;
        bool fight_owner = false;
        if (model.enemy_data_helper != null)
        {
            yield return Task.Call(_DoFightOnce(model.enemy_data_helper));
            if (_fight_once_result)
            {
                var panel2 = ShowFightWinHelper(model.enemy_data_helper);
                while (panel2.IsShow)
                {
                    yield return null;
                }
            }
            else
            {
                is_win = false;
            }
        }

        if (is_win.HasValue == false)
        {
            yield return Task.Call(_DoFightOnce(model.enemy_data_owner));
            is_win = _fight_once_result;
            fight_owner = true;
        }

        has_send_result = true;
        model.SendAttackResult(is_win.Value, fight_owner);

        // Waits for the server's attack result before showing anything.
        while (model.fight_result == null)
        {
            yield return null;
        }

        var panel = ShowFightResult(model.fight_result);
        while (panel.IsShow)
        {
            yield return null;
        }

        // Clears the model so the next entry starts without stale data.
        model.enemy_data_helper = null;
        model.enemy_data_owner = null;
        model.fight_result = null;
        // 恢复UI
        PluginMM.minera_war.RestorePanels();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator _DoFightOnce(PackArena.ChArenaDetail enemy_data)
    {
        bool? is_win = null;
        // The callback fills the local is_win, and is_win.Value below relies on SimulatePK having
        // called it before its coroutine ends.
        System.Action<bool> func = result => is_win = result;

        _fight_once_result = false;

        // Order matters: self role, self pet, target role, target pet.
        var pks = new List<Vector3>();
        pks.Add(pos_self_role);
        pks.Add(pos_self_pet);
        pks.Add(pos_target_role);
        pks.Add(pos_target_pet);

        Log.LogInfo("Start simulate pk");
        yield return Task.Call(PluginMM.arena.SimulatePK(enemy_data, pks, func, false));

        Log.LogInfo("客户端一场战斗的模拟结果：{0}", is_win);
        _fight_once_result = is_win.Value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MyPanel2 ShowFightWinHelper(PackArena.ChArenaDetail helper)
    {
        var role = PluginMM.role.model.role;

        string info = Lang.GetString("roundborm_text");

        BehaviorWinPanel.PanelParam pparam = new BehaviorWinPanel.PanelParam();
        pparam.left_nick = role.nick;
        pparam.left_zhanli = role.fight_capacity;
        pparam.right_nick = helper.nick;
        pparam.right_zhanli = helper.fight_capacity;
        pparam.info = info;
        pparam.is_win = true;
        pparam.is_miaosha = false;
        pparam.btn_text = Lang.GetString("roundlueduo_btntext");
        // Shows the interim helper-win panel with a 5-second countdown button; _StartPk waits
        // until it closes.
        pparam.btn_count_down_sec = 5;

        return BehaviorWinPanel.Show(pparam);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MyPanel2 ShowFightResult(PackMineralWar.M2C_MINERAL_WAR_ATTACK_RESULT data)
    {
        var mineral = data.attack_mineral;
        var owner = mineral.owner;
        var role = PluginMM.role.model.role;

        if (owner == null)
        {
            // Falls back to a plain message when the mineral has no owner.
            return CommonMessagePanel.ShowOk(null, "Mineral has no owner.", null, null, "", 0);
        }

        string info = Lang.GetString(string.Format("roundresult_text",
            data.attack_type, data.is_win ? 1 : 0));

        string text = null;

        // A missing count counts as 0, and the remaining count shows only when positive: 3 gives
        // "剩余掠夺数：3".
        int lueduo_num = data.lueduo_num.GetValueOrDefault();
        if (lueduo_num > 0)
        {
            text = "剩余掠夺数：" + lueduo_num;
        }

        BehaviorWinPanel.PanelParam pparam = new BehaviorWinPanel.PanelParam();
        pparam.is_win = data.is_win;
        pparam.left_nick = role.nick;
        pparam.left_zhanli = role.fight_capacity;
        // When the owner has a helper, the right side shows the helper's nick and capacity
        // instead.
        pparam.right_nick = owner.helper != null ?
            owner.helper.nick : owner.nick;
        pparam.right_zhanli = owner.helper != null ?
            owner.helper.fight_capacity : owner.fight_capacity;
        pparam.is_miaosha = data.is_miaosha;
        pparam.text2 = text;
        pparam.info = info;
        return BehaviorWinPanel.Show(pparam);
    }
}
