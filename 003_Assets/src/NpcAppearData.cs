/*
 * Builds an NPC's appearance data from its base record: SetBaseId looks up the NPC entry, may
 * override it for one id, then copies its resource id and nickname.
 */
using System.Text;
using entity;

public class NpcAppearData : FighterAppearData
{
    public NpcBase npc_base;
    public override void ReadBinary(BinByteBufReader reader)
    {
        base.ReadBinary(reader);
    }

    public override void SetBaseId(int base_id)
    {
        base.SetBaseId(base_id);
        npc_base = DB.NpcBaseMap[base_id];
        bool huhut = (!CreateRoleControl.IsMajia);
        // Applies only when CreateRoleControl.IsMajia is true and the id is 10065, writing into
        // the looked-up entry before the copy below.
        if (!huhut && base_id == 10065)
        {
            npc_base.res_id = 31040240;
            npc_base.nick = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210648);
            npc_base.intro = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210680);
            npc_base.daily_task_dialog = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(210680);
        }
        res_id = npc_base.res_id;
        nick = npc_base.nick;
    }

    /// <summary>
    /// 获取按等级的显示模型数据
    /// </summary>
    public override int GetLevel()
    {
        // Always returns 1, whatever the NPC.
        return 1;
    }

}
