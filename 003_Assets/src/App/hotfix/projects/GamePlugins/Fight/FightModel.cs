/*
 * Connects fight network traffic to fight presentation. OnAppInit registers one handler per server
 * fight opcode, and each handler decodes its packet and either raises one of the public events or
 * passes the data to control. Outgoing requests (fight, self-destruct, escape, harm fix, check)
 * are serialized here and sent through PluginApp.network. Fight results and escape packets are
 * ignored unless their scene_ins_id matches the current scene. control must be assigned before
 * self-destruct packets or escapes by other objects arrive, because those paths call it directly;
 * events with no subscriber are skipped.
 */
using PBBase;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗模块
/// 
/// 使用方法:
/// PluginMM.fight.model.xxx()
/// 
/// 关注事件:
/// PluginMM.fight.model.OnFightHarm Action<ObjFightHarm>
/// </summary>
class FightModel : Model
{
    #region Data

    /// <summary>
    /// 战斗表现
    /// </summary>
    public FightControl control;

    /// <summary>
    /// 战斗结果
    /// </summary>
    public event Action<ObjFightResult> OnFightResult;

    /// <summary>
    /// 物件受伤
    /// </summary>
    public event Action<ObjFightHarm> OnFightHarm;

    /// <summary>
    /// 物件死亡
    /// </summary>
    public event Action<int> OnObjFightDead;

    /// <summary>
    /// 战斗错误
    /// </summary>
    public event Action<ObjFightError> OnFightError;

    /// <summary>
    /// ai物体的施法提示
    /// </summary>
    public event Action<PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE> EventPrepareAI;

    #endregion

    #region App
    /// <summary>
    /// Registers the server-to-client fight handlers. Handlers registered with a packet type
    /// receive an already decoded object that they cast, while the others receive the raw
    /// BinByteBufReader and parse it themselves.
    /// </summary>
    public override void OnAppInit()
    {
        
        {
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_HARM, this.OnRecvFightHarm); // 脚下伤害 受伤显示 死亡胜利控制
        }

        {
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_DELAY_FIGHT_EXPIRE, this.OnDelayCD); // 延迟cd
        }

        {
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_GAMEOBJ_DEAD, this.OnRecvGameobjDead, typeof(PackFight.M2C_GAMEOBJ_DEAD)); // 被打死了
        }

        {
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE, this.OnPrepareAI, typeof(PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE)); // 提示ai物体的施法
        }

        {
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_CLIENT_ZI_BAO, this.OnRecvZibao); // 服务器计算的自爆
        }
        {
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_USE_NOT_ATTACK_SKILL, this.OnRecvNoAttackSkill); // 服务器计算的没能攻击到目标的结果
        }
        {
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_USE_DODGE_SKILL, this.OnRecvTaoTuo); // 服务器命令的逃脱
        }

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_FIGHT, this.OnRecvFight); // 服务器命令的战斗（视频回放走这里）
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_FIGHT_ERROR, this.OnRecvFightError); // 请求战斗失败
    }

    /// <summary>
    /// Handles the delay-expire packet. Each listed target found in PluginMM.obj gets Fengyin(3000)
    /// and a fight text; ids with no object are skipped, and a null id list does nothing.
    /// </summary>
    private void OnDelayCD(BinByteBufReader reader)
    {
        var fightDelay = new ObjFightDelay();
        fightDelay.ReadBinary(reader);
        // Requires the packet to be consumed exactly; leftover bytes mean the wire layout and
        // ObjFightDelay.ReadBinary disagree.
        PBAssert.AssertTrue(reader.GetDataLeft() == 0);
        if (fightDelay.target_aoi_ids != null)
        {
            for (int index = 0; index < fightDelay.target_aoi_ids.Length; index++)
            {
                int i = fightDelay.target_aoi_ids[index];
                var target = PluginMM.obj.GetObject(i);
                if (target != null)
                {
                    target.Fengyin(3000);
                    target.ShowFightText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(319354));
                }
            }
        }
    }

    /// <summary>
    /// 收到物件受伤
    /// </summary>
    private void OnRecvFightHarm(BinByteBufReader reader)
    {
        // Decodes the harm report fully and checks the length before deciding whether anyone
        // listens, so a malformed packet is still caught with no subscriber.
        var result = new ObjFightHarm();
        result.ReadBinary(reader);
        PBAssert.AssertTrue(reader.GetDataLeft() == 0);
        if (this.OnFightHarm == null)
            return; // 主角未填
        this.OnFightHarm.Invoke(result);
    }
    /// <summary>
    /// 收到自爆
    /// </summary>
    private void OnRecvZibao(BinByteBufReader reader)
    {
        var result = new ObjZibaoHarm();
        result.ReadBinary(reader);
        PBAssert.AssertTrue(reader.GetDataLeft() == 0);
        // The decoded result goes straight to control with no null check, so control has to be set
        // before this opcode arrives.
        control.RecvServerZibao(result);
    }

    private void OnRecvTaoTuo(BinByteBufReader reader)
    {
        var result = new ObjFightTaoTuo();
        result.ReadBinary(reader);
        // Unlike the other reader handlers, this one does not assert that the reader is empty.
        if (result.scene_ins_id != PluginMM.scene.model.scene_ins_id)
            return; // 别的场景的战斗不表现
        // The server's 2D self position is mapped onto the ground plane: self_x becomes world x,
        // self_y becomes world z, and y is fixed at 0.
        OnTaotuo(result.attacker_id, result.be_attacker_id,
            new Vector3(result.self_x, 0, result.self_y));
    }


    /// <summary>
    /// 收到物件死亡
    /// </summary>
    private void OnRecvGameobjDead(object obj)
    {
        // The cast holds because the callback was registered with
        // typeof(PackFight.M2C_GAMEOBJ_DEAD).
        var msg = (PackFight.M2C_GAMEOBJ_DEAD)obj;
        var aoi_id = msg.aoi_id;
        if (this.OnObjFightDead == null)
            return; // 主角未填
        this.OnObjFightDead.Invoke(aoi_id);
    }

    /// <summary>
    /// 收到prepare
    /// </summary>
    private void OnPrepareAI(object obj)
    {
        // The cast holds because the callback was registered with this packet type.
        var msg = (PackMonsterSkillAi.M2C_FIGHT_MONSTER_SKILL_AI_PREPARE)obj;
        if (this.EventPrepareAI == null)
            return; // 主角未填
        this.EventPrepareAI.Invoke(msg);
    }
    #endregion

    #region 请求

    /// <summary>
    /// 发送自爆 没有结果，由服务器推送结果 M2C_FIGHT_CLIENT_ZI_BAO
    /// </summary>
    public void SendZibao(int attacker_aoi_id, int target_aoi_id)
    {
        // The reply to this request arrives separately as M2C_FIGHT_CLIENT_ZI_BAO and is handled
        // by OnRecvZibao.
        PluginApp.network.SendBinary(OpCodes_C2S.C2M_FIGHT_CLIENT_ZI_BAO, (bw) =>
        {
            bw.WriteUInt32((uint) attacker_aoi_id); // 攻击者ID
            bw.WriteUInt32((uint) target_aoi_id); // 目标物件ID
        });
    }

    /// <summary>
    /// 发送战斗请求
    /// </summary>
    public void SendFight(int skill_pack_id, int attacker_aoi_id, int target_aoi_id, Vector3 pos, int skill_id,
        Vector3 self_end, Vector3 target_end,
        List<int> effector_aoi_ids = null)
    {
        // The request is refused only when both ids are 0. Any other pair is sent, including equal
        // non-zero ids.
        if (attacker_aoi_id == 0 && attacker_aoi_id == target_aoi_id)
        {
            Log.LogError("攻击自己");
        }
        else
        {
            Log.AddNetLog(
                string.Format("战斗C2S:{0}target_aoi_id={1}pos={2}self_end={3}target_end={4}", skill_id, target_aoi_id,
                    pos.ToString(), self_end.ToString(),
                    target_end.ToString()));
            // pbw keeps the writer used inside the callback so that the trace block below can dump
            // the bytes that were written.
            BinByteBufWriter pbw = null;
            PluginApp.network.SendBinary(OpCodes_C2S.C2M_FIGHT_FIGHT, (bw) =>
            {
                pbw = bw;
                // The field order and widths here form the wire format: pack id, attacker, 16-bit
                // skill id, target, three coordinate pairs, then the extra target list.
                bw.WriteUInt32((uint) skill_pack_id);
                bw.WriteUInt32((uint) attacker_aoi_id); // 攻击者ID
                bw.WriteUInt16((ushort) skill_id); // 技能ID ，在v_skill表里查
                bw.WriteUInt32((uint) target_aoi_id); // 目标物件ID

                // Only the x and z of each Unity vector are sent; height is never transmitted.
                bw.WriteCoord(pos.x); // 发送施法时发起端点的场景X坐标 游戏里面的坐标
                bw.WriteCoord(pos.z); // 发送施法时发起端点的场景Y坐标 游戏里面的坐标
                bw.WriteCoord(self_end.x); // 期望的起点
                bw.WriteCoord(self_end.z); // 期望的起点
                bw.WriteCoord(target_end.x); // 期望的落点
                bw.WriteCoord(target_end.z); // 期望的落点

                // A count is always written, so a null or empty list becomes a single 0. Example:
                // ids {7, 9} write 2, 7, 9.
                if (effector_aoi_ids != null && effector_aoi_ids.Count > 0)
                {
                    bw.WriteUInt32((uint) effector_aoi_ids.Count); // 额外目标aoiid数量
                    foreach (var effector_aoi_id in effector_aoi_ids)
                    {
                        bw.WriteUInt32((uint) effector_aoi_id);
                    }
                }
                else
                {
                    bw.WriteUInt32(0); // 认为是一个目标的范围伤害
                }
            });
            // The hex or text dump runs only when trace_bin_sndrcv is on and a logger exists, so
            // normal sends do not pay for Bin2Txt.
            if (App.config.trace_bin_sndrcv == true && null != CPBBase.g_pIPBLogger)
            {
                string s = "";
                CPBBase.Bin2Txt(pbw.GetBuffer(), 0, pbw.GetLength(), ref s);
                string szLog = string.Format("战斗C2S:{0},data={1},{2},X={3},Y={4},X2={5},Y2={6}",
                    skill_pack_id, pbw.GetLength(), s,
                    pos.x, pos.z, self_end.x, self_end.z);
                CPBBase.g_pIPBLogger.WriteLog(PBLogType.NET, PBLogPriority.DEBUG, szLog);
            }
        }
    }

    /// <summary>
    /// This is public, unlike the other handlers, and is also the path for server-driven replays.
    /// </summary>
    public void OnRecvFight(BinByteBufReader reader)
    {
        var result = new ObjFightResult();
        result.ReadBinary(reader); // 解析战报
        PBAssert.AssertTrue(reader.GetDataLeft() == 0);
        if (result.scene_ins_id != PluginMM.scene.model.scene_ins_id)
            return; // 别的场景的战斗不表现
        RecvFightResult(result);
    }

    private void OnRecvNoAttackSkill(BinByteBufReader reader)
    {
        var result = new ObjFightResult();
        // Missed-skill packets use the second binary layout, ReadBinary2, but produce the same
        // ObjFightResult and follow the same route as a normal fight.
        result.ReadBinary2(reader);
        PBAssert.AssertTrue(reader.GetDataLeft() == 0);
        if (result.scene_ins_id != PluginMM.scene.model.scene_ins_id)
            return; // 别的场景的战斗不表现
        RecvFightResult(result);
    }

    /// <summary>
    /// 收到战斗错误返回
    /// </summary>
    private void OnRecvFightError(BinByteBufReader reader)
    {
        var ret = new ObjFightError();
        ret.ReadBinary(reader);
        PBAssert.AssertTrue(reader.GetDataLeft() == 0);
        if (this.OnFightError == null)
            return;
        OnFightError.Invoke(ret);
    }

    /// <summary>
    /// 收到战斗结果，用来表现
    /// </summary>
    public void RecvFightResult(ObjFightResult result)
    {
        result.CheckFormat(); // 本意是客户端检查的，移动端有的情况下可能出现格式错误
        // Only results typed by_server are treated as replays.
        bool isReplay = result.fight_type == ObjResultType.by_server; // 是否是视频回访还原
        if (isReplay)
        {
            // Replay end times arrive in server time and are converted to game time in
            // milliseconds before any subscriber sees them; live results keep e_time unchanged.
            result.e_time = TimeUtils.ServerTime2GameTimeMs(result.e_time);
        }

        if (this.OnFightResult == null)
            return; // 主角未填

        this.OnFightResult.Invoke(result);
    }

    /// <summary>
    /// 发送战斗伤害，防止服务器没有数据 C2M_FIGHT_CLIENT_FIGHT_HARM
    /// </summary>
    public void SendFixHarm(int change_hp)
    {
        var msg = new PackFight.C2M_FIGHT_CLIENT_FIGHT_HARM();
        msg.change_hp = change_hp; // 玩家本人减少的血量（如果没有怪物在攻击玩家的话）
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_FIGHT_CLIENT_FIGHT_HARM, (msg));
    }

    /// <summary>
    /// 检查战斗
    /// </summary>
    public void CheckFight(int skill_id)
    {
        // Sends only the skill id; no reply handler for this check is registered in OnAppInit.
        var pack = new PackFightCheck.C2M_FIGHT_CHECK_CHECK();
        pack.skill_id = skill_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_FIGHT_CHECK_CHECK, pack);
    }
    #endregion

    #region 逃脱

    /// <summary>
    /// 发送逃脱
    /// </summary>
    public void SendTaotuo(int attacker_aoi_id, Vector3 self_end_pos)
    {
        // A skill id of 0 means there is no escape skill, and the player gets a tip instead of a
        // request.
        int skill_id = PluginMM.skill.model.GetTaotuoSkillId();
        if (skill_id == 0)
        {
            // 没有技能直接提示
            BaseMM.notice.ShowTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(319844));
            return;
        }
        else
        {
            // An escape is sent as an ordinary fight request. The main role is the attacker and
            // the object escaped from is the target, with skill_pack_id 0, zero cast and landing
            // positions, and no extra targets. Example: escaping object 57 toward P sends attacker
            // = main role aoi_id, target = 57, self_end = P.
            SendFight(0, PluginMM.mainRole.GetMainRole().Data.aoi_id, attacker_aoi_id,
                Vector3.zero, skill_id, self_end_pos, Vector3.zero);
        }
    }

    /// <summary>
    /// 收到被逃脱
    /// </summary>
    private void OnTaotuo(int taotuo_aoi_id, int taotuo_attacker_aoi_id,
        Vector3 self_end_pos)
    {
        var taotuoTarget = PluginMM.obj.GetObject(taotuo_aoi_id);
        var taotuoAttacker = PluginMM.obj.GetObject(taotuo_attacker_aoi_id);
        // Only escapes by other objects are forwarded to control; when the escaping object is the
        // main role, the method returns without presenting anything.
        bool isMain = taotuo_aoi_id == PluginMM.mainRole.GetMainRole().Data.aoi_id; // 是否是主角逃脱
        if (isMain)
            return;
        this.control.OnTaotuo(taotuoTarget, taotuoAttacker, self_end_pos);
    }
    #endregion
}
