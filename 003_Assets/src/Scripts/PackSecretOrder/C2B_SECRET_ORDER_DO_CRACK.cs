/*
 * Describes a message with a byte type and a string content, and caches one descriptor for it on
 * the first GetPBMsgInfo call. The descriptor lists type as field 1 with PBDT_UINT8 and content as
 * field 2 with PBDT_STRING.
 */
namespace PackSecretOrder {
public  class C2B_SECRET_ORDER_DO_CRACK : PBBase.IPBData
{
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    private byte? _type;
    public byte type {
        get { return _type ?? default(byte); }
        set { _type = value; }
    }

    private string _content;
    /// <summary>
    /// content has no default, so reading it before assignment gives null, unlike type, which gives
    /// 0.
    /// </summary>
    public string content {
        get { return _content; }
        set { _content = value; }
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Common";
            gs_PBMsgInfo.strMsgName = "C2B_SECRET_ORDER_DO_CRACK";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SECRET_ORDER_DO_CRACK);

            PBBase.CPBFieldInfo oFldInf;

            oFldInf = new PBBase.CPBFieldInfo(1, "type", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(2, "content", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            // Closes the field list after both fields have been added.
            gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
}
} // end of namespace PackSecretOrder
