/*
 * Defines a message with no fields. GetPBMsgInfo builds and caches a schema that holds only the
 * message name, the package name and the type, then finishes the empty field list.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackMineralWar
{
public class C2M_MINERAL_WAR_QUXIAO_ZHANLIN : IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public C2M_MINERAL_WAR_QUXIAO_ZHANLIN()
    {
        this.OnCreate();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
		{
            gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(131588);
			gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(129334);
			gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_QUXIAO_ZHANLIN);
			// This is called even though no fields were added, so the schema is closed the same
			// way as in the other messages.
			gs_PBMsgInfo.AddFldInfoFinished();
		}
        return gs_PBMsgInfo;
    }
}
}
