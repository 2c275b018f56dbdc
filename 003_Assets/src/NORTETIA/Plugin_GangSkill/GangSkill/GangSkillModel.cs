/*
 * Keeps the client's gang skill list in step with the server. At init it registers handlers for
 * three server messages. A full skill list replaces GangSkillInfo, and a single-skill update
 * overwrites the matching entry in place. After either one, updateNotify recomputes skill_notify
 * and OnUpdateSkill subscribers run. updateNotify also reruns when gang info, role silver, gang
 * membership or function-open state change, and it ends by asking the gang model to refresh its
 * main notice.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using entity;

public class GangSkillModel : Model
{
    public GangSkillControl control;


    /// <summary>
    /// Wraps the private csc delegate so that outside code can subscribe; it is invoked after each
    /// full list load and each single-skill update.
    /// </summary>
    public event Action OnUpdateSkill
    {
        add { csc += value; }
        remove { csc -= value; }
    }
    private Action csc;

    public List<GangSkill> GangSkillInfo = new List<GangSkill>();

    /// <summary>
    /// Its fields are overwritten from skill_effect_ratio on each full list load, while the
    /// instance itself is kept.
    /// </summary>
    public EquipAttrEffect skillbaseeffect = new EquipAttrEffect();

    /// <summary>
    /// Assigned from skill_job_effect_ratio on each full list load and null until the first one
    /// arrives.
    /// </summary>
    public List<float> jobSkillAdd;

    /// <summary>
    /// updateNotify can only raise skill_notify while this is true.
    /// </summary>
    public bool ShowNotifyFlag;

    /// <summary>
    /// Result of the last updateNotify run: true when at least one skill can be upgraded now.
    /// </summary>
    public bool skill_notify;

    /// <summary>
    /// Subscribes to events on the gang, role and func_open models, so those models must exist
    /// before this runs.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_GET_SKILL_INFO, this.RecvGetGangSkill, typeof(PackGang.M2C_GANG_GET_SKILL_INFO));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_UPGRADE_SKILL, this.RecvUpgradeSkill, typeof(PackGang.M2C_GANG_UPGRADE_SKILL));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_SKILL_UPDATE, this.RecvSkillUpdate, typeof(PackGang.M2C_GANG_SKILL_UPDATE));

        PluginMM.gang.model.OnGangInfoUpdata += updateNotify;
        PluginMM.role.model.RoleSilvarUpEvent += updateNotify;
        PluginMM.gang.model.OnLeaveGang += updateNotify;
        PluginMM.func_open.model.OpenChangeEvent += updateNotify;
    }

    /// <summary>
    /// Linear search returning the first entry with the given id, or null when none matches or the
    /// list is empty.
    /// </summary>
    public GangSkill GetGangSkillinfoByid(int skillid)
    {
        int tmp;
        GangSkill gsk;
        for (tmp = 0; tmp < GangSkillInfo.Count; tmp ++)
        {
            if (GangSkillInfo[tmp].id == skillid)
            {
                gsk = GangSkillInfo[tmp];
                return gsk;
            }
        }
        return null;
    }

    public void updateNotify()
    {
        // Reset first, so that any failed condition below leaves the flag false.
        skill_notify = false;
        // Needs the notice flag, function 23 open and a nonzero gang_id.
        if (ShowNotifyFlag && PluginMM.func_open.IsFuncOpen(23) && (PluginMM.role.model.role.gang_id != 0))
        {
            Gang gang = PluginMM.gang.model.GangInfo;
            // Gangs below level 10 never raise the flag.
            if (gang.level >= 10)
            {
                int tmp;
                int need_silver;
                int max_level;
                for (tmp = 0; tmp < GangSkillInfo.Count; tmp++)
                {
                    need_silver = GangSkillInfo[tmp].upgrade_silver;
                    // The skill level cap is the gang level, limited to 300; gang level 45 gives
                    // 45, and gang level 320 gives 300.
                    if (gang.level >= 300)
                    {
                        max_level = 300;
                    }
                    else
                    {
                        max_level = gang.level;
                    }

                    // The first skill below the cap whose upgrade_silver the role can pay sets the
                    // flag and ends the loop; for example level 44, cap 45, cost 500 and silver
                    // 600.
                    if ((GangSkillInfo[tmp].level < max_level) && (PluginMM.role.model.role.silver >= need_silver))
                    {
                        skill_notify = true;
                        break;
                    }
                }
            }
        }
        // Runs on every path, so the main notice also updates when the flag was cleared.
        PluginMM.gang.model.SetMainNotify();
    }

    public void SendGetGangSkill()
    {
        // The request carries no fields; the reply is handled by RecvGetGangSkill.
        PackGang.C2M_GANG_GET_SKILL_INFO msg = new PackGang.C2M_GANG_GET_SKILL_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GANG_GET_SKILL_INFO, msg);
    }

    public void RecvGetGangSkill(System.Object obj)
    {
        PackGang.M2C_GANG_GET_SKILL_INFO msg = obj as PackGang.M2C_GANG_GET_SKILL_INFO;
        int tmp;
        // The whole list is rebuilt, so skills absent from the message disappear.
        GangSkillInfo.Clear();
        for (tmp = 0; tmp < msg.arr_gang_skill.Count; tmp++)
        {
            GangSkill tempgangskill = new GangSkill();
            GangSkillInfo.Add(tempgangskill);
            ConvertUtils.CopyProbufFields<PackGang.GangSkill, GangSkill>(msg.arr_gang_skill[tmp], tempgangskill);
            // Nested effect values are copied by separate calls into the objects the new GangSkill
            // already holds.
            ConvertUtils.CopyProbufFields<PackGang.Effects, EquipAttrEffect>(msg.arr_gang_skill[tmp].base_effect_values, tempgangskill.base_effect_values);
            ConvertUtils.CopyProbufFields<PackGang.Effects, EquipAttrEffect>(msg.arr_gang_skill[tmp].job_effect_values, tempgangskill.job_effect_values);
        }
        ConvertUtils.CopyProbufFields<PackGang.Effects, EquipAttrEffect>(msg.skill_effect_ratio, skillbaseeffect);
        jobSkillAdd = msg.skill_job_effect_ratio;
        // Notify state is recomputed before subscribers run, so they see the fresh skill_notify.
        updateNotify();
        if (csc != null)
        {
            csc();
        }
    }

    public void SendUpgradeSkill(int skillid)
    {
        PackGang.C2B_GANG_UPGRADE_SKILL msg = new PackGang.C2B_GANG_UPGRADE_SKILL();
        // The id is narrowed to ushort, so values above 65535 wrap.
        msg.skill_id = (ushort)skillid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_UPGRADE_SKILL, msg);
    }

    public void RecvUpgradeSkill(System.Object obj)
    {
        PackGang.M2C_GANG_UPGRADE_SKILL  msg = obj as PackGang.M2C_GANG_UPGRADE_SKILL;
    }

    public void RecvSkillUpdate(System.Object obj)
    {
        PackGang.M2C_GANG_SKILL_UPDATE msg = obj as PackGang.M2C_GANG_SKILL_UPDATE;
        int tmp;
        // Only skills already loaded are updated; an unknown id changes nothing, and the loop does
        // not stop at a match.
        for (tmp = 0; tmp < GangSkillInfo.Count; tmp++)
        {
            if (GangSkillInfo[tmp].id == msg.gang_skill.id)
            {
                ConvertUtils.CopyProbufFields<PackGang.GangSkill, GangSkill>(msg.gang_skill, GangSkillInfo[tmp]);
                ConvertUtils.CopyProbufFields<PackGang.Effects, EquipAttrEffect>(msg.gang_skill.base_effect_values, GangSkillInfo[tmp].base_effect_values);
                ConvertUtils.CopyProbufFields<PackGang.Effects, EquipAttrEffect>(msg.gang_skill.job_effect_values, GangSkillInfo[tmp].job_effect_values);
            }

        }
        updateNotify();
        if (csc != null)
        {
            csc();
        }
    }

}
