/*
 * Describes a message with four numeric fields (type, rank, can_award_num and status) and, on the
 * first request, builds one shared descriptor for it. The descriptor lists each field's number,
 * name, CLR type and wire data type. Every property wraps a nullable backing field, so a field
 * that was never set reads as 0.
 */
namespace PackSecretOrder {
public  class B2C_SECRET_ORDER_DO_CRACK : PBBase.IPBData
{
    /// <summary>
    /// Shared by all instances. It stays null until the first GetPBMsgInfo call fills it, and every
    /// later call returns that same object.
    /// </summary>
    private static PBBase.CPBMessageInfo gs_PBMsgInfo;
    private byte? _type;
    public byte type {
        get { return _type ?? default(byte); }
        set { _type = value; }
    }

    private int? _rank;
    public int rank {
        get { return _rank ?? default(int); }
        set { _rank = value; }
    }

    private int? _can_award_num;
    public int can_award_num {
        get { return _can_award_num ?? default(int); }
        set { _can_award_num = value; }
    }

    private byte? _status;
    public byte status {
        get { return _status ?? default(byte); }
        set { _status = value; }
    }

    public static PBBase.CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "Common";
            gs_PBMsgInfo.strMsgName = "B2C_SECRET_ORDER_DO_CRACK";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SECRET_ORDER_DO_CRACK);

            PBBase.CPBFieldInfo oFldInf;

            // Field numbers run from 1 to 4 in property order. A byte property is paired with
            // PBDT_UINT8 and an int with PBDT_INT32, so changing a property's type means changing
            // both of those arguments here.
            oFldInf = new PBBase.CPBFieldInfo(1, "type", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(2, "rank", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(3, "can_award_num", false, false, null, typeof( int ), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            oFldInf = new PBBase.CPBFieldInfo(4, "status", false, false, null, typeof( byte ), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(oFldInf);

            gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
}
} // end of namespace PackSecretOrder
