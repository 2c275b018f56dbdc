/*
 * Defines a message with two required ints, a mineral id and a distance, with a schema built once
 * and cached statically. The field-name keys are the ones used for mineral_id and distance in
 * C2M_MINERAL_WAR_ATTACK. Both properties unwrap nullable backing fields and throw if read before
 * being set.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackMineralWar
{
public class C2M_MINERAL_WAR_ZHANLIN : IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;
    private int? _mineral_id;
    private int? _distance;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_MINERAL_WAR_ZHANLIN()
    {
        this.OnCreate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(131468);
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(129334);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_ZHANLIN);
			CPBFieldInfo a_PBFieldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(130832), false,false, null,
															typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(a_PBFieldInfo);
			// This is field number 2 here, while the same name key is field 3 in the attack
			// message, so field numbers are assigned per message.
			a_PBFieldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(131518), false,false, null,
															typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
			gs_PBMsgInfo.AddFldInfo(a_PBFieldInfo);
			gs_PBMsgInfo.AddFldInfoFinished();
		}
        return gs_PBMsgInfo;
    }

    public int mineral_id
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // Reading before assignment throws InvalidOperationException from Nullable.Value.
            return  _mineral_id.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this._mineral_id = value;
        }
    }
    public int distance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return  _distance.Value;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this._distance = value;
        }
    }
}
}
