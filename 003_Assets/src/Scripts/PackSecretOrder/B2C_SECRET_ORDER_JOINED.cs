/*
 * Describes a message with a one-byte type and six string fields, grid1 to grid6, and builds a
 * single shared descriptor for it on the first GetPBMsgInfo call. The type field reads as 0 when
 * unset, while the grid strings read as null until they are assigned. The descriptor records field
 * numbers 1 to 7, each property's name as a string, its CLR type and its wire data type, and is
 * then closed with AddFldInfoFinished.
 */
namespace PackSecretOrder {
public  class B2C_SECRET_ORDER_JOINED : PBBase.IPBData
{
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    private byte? _type;
    public byte type {
        get { return _type ?? default(byte); }
        set { _type = value; }
    }

    /// <summary>
    /// Unlike type, the string fields have no nullable wrapper or default: null marks an unset
    /// value, so callers reading grid1 to grid6 must expect null.
    /// </summary>
    private string _grid1;
    public string grid1 {
        get { return _grid1; }
        set { _grid1 = value; }
    }

    private string _grid2;
    public string grid2 {
        get { return _grid2; }
        set { _grid2 = value; }
    }

    private string _grid3;
    public string grid3 {
        get { return _grid3; }
        set { _grid3 = value; }
    }

    private string _grid4;
    public string grid4 {
        get { return _grid4; }
        set { _grid4 = value; }
    }

    private string _grid5;
    public string grid5 {
        get { return _grid5; }
        set { _grid5 = value; }
    }

    private string _grid6;
    public string grid6 {
        get { return _grid6; }
        set { _grid6 = value; }
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        // This block runs only while the static descriptor is still null. Later calls skip it and
        // return the cached instance, so edits to the field list here take effect only when the
        // descriptor is first built.
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Common";
            gs_PBMsgInfo.strMsgName = "B2C_SECRET_ORDER_JOINED";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SECRET_ORDER_JOINED);

            PBBase.CPBFieldInfo oFldInf;

            oFldInf = new PBBase.CPBFieldInfo(1, "type", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            // Grid N is field N+1 because field 1 is type; for example, grid4 is field 5.
            oFldInf = new PBBase.CPBFieldInfo(2, "grid1", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(3, "grid2", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(4, "grid3", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(5, "grid4", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(6, "grid5", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(7, "grid6", false, false, null, typeof( string ), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
}
} // end of namespace PackSecretOrder
