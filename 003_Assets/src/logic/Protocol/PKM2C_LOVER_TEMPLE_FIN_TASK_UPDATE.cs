/*
 * Describes PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE, a PackLoverTemple message with two int fields,
 * fin_task_num and reward_num. On its first call GetPBMsgInfo builds the description, adding field
 * 1 and then field 2, and only then calls AddFldInfoFinished. The result stays cached in a static
 * field.
 */
using PBBase;

namespace PackLoverTemple
{
public class PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE : PBBase.IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo;
    
    public PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE () {}

    public static CPBMessageInfo GetPBMsgInfo ()
    {
    if (gs_PBMsgInfo == null)
    {
        gs_PBMsgInfo = new CPBMessageInfo();

        gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE);
        gs_PBMsgInfo.strPkgName = "PackLoverTemple";
        gs_PBMsgInfo.strMsgName = "PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE";

        CPBFieldInfo fld1 = new CPBFieldInfo (1, "fin_task_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld1);

        // Field numbers follow declaration order, so reward_num is 2 after fin_task_num as 1.
        CPBFieldInfo fld2 = new CPBFieldInfo (2, "reward_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld2);

        gs_PBMsgInfo.AddFldInfoFinished();
    }

    return gs_PBMsgInfo;
    }
    
    ////////////////////////////fields/////////////////////////////

    private int? _fin_task_num;
    public int fin_task_num
    {
         get
         {
            // Each getter reads its own int? through Value, so each field must be set before it is
            // read or InvalidOperationException is thrown. Setting one field does not set the
            // other.
            return _fin_task_num.Value;
         }
         set
         {
            _fin_task_num = value;
         }
    }

    private int? _reward_num;
    public int reward_num
    {
         get
         {
            return _reward_num.Value;
         }
         set
         {
            _reward_num = value;
         }
    }

}
}
