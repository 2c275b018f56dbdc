/*
 * Describes PKM2C_LOVE_TEMPLE_TIME_OUT, a PackLoverTemple message with an int fin_task_num and a
 * Hashtable equips. On its first call GetPBMsgInfo builds the description, adding field 1 and then
 * field 2 before AddFldInfoFinished. It keeps the result in a static field for all instances.
 */
using PBBase;

namespace PackLoverTemple
{
public class PKM2C_LOVE_TEMPLE_TIME_OUT : PBBase.IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo;
    
    public PKM2C_LOVE_TEMPLE_TIME_OUT () {}

    public static CPBMessageInfo GetPBMsgInfo ()
    {
    if (gs_PBMsgInfo == null)
    {
        gs_PBMsgInfo = new CPBMessageInfo();

        gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_TIME_OUT);
        gs_PBMsgInfo.strPkgName = "PackLoverTemple";
        gs_PBMsgInfo.strMsgName = "PKM2C_LOVE_TEMPLE_TIME_OUT";

        CPBFieldInfo fld1 = new CPBFieldInfo (1, "fin_task_num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld1);

        // equips is typed Hashtable yet tagged PBDT_INT32. Two of its boolean flags are true where
        // fin_task_num has them false.
        CPBFieldInfo fld2 = new CPBFieldInfo (2, "equips", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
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
            return _fin_task_num.Value;
         }
         set
         {
            _fin_task_num = value;
         }
    }

    private System.Collections.Hashtable _equips;
    public System.Collections.Hashtable equips
    {
         get
         {
            // Returns the stored reference, which is null until set; unlike fin_task_num, reading
            // it throws no exception.
            return _equips;
         }
         set
         {
            _equips = value;
         }
    }

}
}
