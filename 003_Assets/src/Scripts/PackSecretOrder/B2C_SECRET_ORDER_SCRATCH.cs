/*
 * Describes a message with a byte type, a byte grid_num and a string grid_content, and builds one
 * shared descriptor for it that lists fields 1 to 3. The two byte properties read as 0 when unset,
 * and grid_content reads as null.
 */
namespace PackSecretOrder {
public  class B2C_SECRET_ORDER_SCRATCH : PBBase.IPBData
{
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    private byte? _type;
    public byte type {
        get { return _type ?? default(byte); }
        set { _type = value; }
    }

    private byte? _grid_num;
    public byte grid_num {
        get { return _grid_num ?? default(byte); }
        set { _grid_num = value; }
    }

    /// <summary>
    /// A plain string backing field: null stands for unset, and the getter applies no default.
    /// </summary>
    private string _grid_content;
    public string grid_content {
        get { return _grid_content; }
        set { _grid_content = value; }
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Common";
            gs_PBMsgInfo.strMsgName = "B2C_SECRET_ORDER_SCRATCH";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SECRET_ORDER_SCRATCH);

            PBBase.CPBFieldInfo oFldInf;

            oFldInf = new PBBase.CPBFieldInfo(1, "type", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            // grid_num is declared as PBDT_UINT8 to match its byte property, so its values range
            // from 0 to 255.
            oFldInf = new PBBase.CPBFieldInfo(2, "grid_num", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(3, "grid_content", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
}
} // end of namespace PackSecretOrder
