/*
 * Describes two PackScorePopup messages to the PBBase layer. On the first call to GetPBMsgInfo,
 * each class builds one shared CPBMessageInfo holding its message name, package name, type to
 * create and field list, and later calls return that cached object. The record message registers
 * no fields. The node-trigger message registers a single int field numbered 1, stored in a
 * nullable so that an unset value stays distinct from zero.
 */
using PBBase;

namespace PackScorePopup
{
public class B2C_SCOREPOPUP_RECORD : IPBData
{
    public B2C_SCOREPOPUP_RECORD() { }

    private static CPBMessageInfo gs_PBMsgInfo;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "B2C_SCOREPOPUP_RECORD";
            gs_PBMsgInfo.strPkgName = "PackScorePopup";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SCOREPOPUP_RECORD);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }


}
public class B2C_SCOREPOPUP_NODE_TRIGGER : IPBData
{
    public B2C_SCOREPOPUP_NODE_TRIGGER() { }

    private static CPBMessageInfo gs_PBMsgInfo;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "B2C_SCOREPOPUP_NODE_TRIGGER";
            gs_PBMsgInfo.strPkgName = "PackScorePopup";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SCOREPOPUP_NODE_TRIGGER);

            var fld = new CPBFieldInfo(1, "node", false, false, null, typeof(int), (null == null ? 12 : 12), false, false);
            gs_PBMsgInfo.AddFldInfo(fld);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    private int? _node = null;
    public int node
    {
        // Reading node before anything has been assigned throws InvalidOperationException from
        // Nullable.Value, rather than returning zero.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _node.Value; }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _node = value; }
    }

}
}
