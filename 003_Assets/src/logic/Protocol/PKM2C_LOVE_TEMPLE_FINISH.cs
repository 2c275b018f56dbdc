/*
 * Describes PKM2C_LOVE_TEMPLE_FINISH, whose single field task is a nested ch_task message.
 * GetPBMsgInfo builds this description once and caches it.
 */
using PBBase;

namespace PackLoverTemple
{
public class PKM2C_LOVE_TEMPLE_FINISH : PBBase.IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo;
    
    public PKM2C_LOVE_TEMPLE_FINISH () {}

    public static CPBMessageInfo GetPBMsgInfo ()
    {
    if (gs_PBMsgInfo == null)
    {
        gs_PBMsgInfo = new CPBMessageInfo();

        gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_LOVE_TEMPLE_FINISH);
        gs_PBMsgInfo.strPkgName = "PackLoverTemple";
        gs_PBMsgInfo.strMsgName = "PKM2C_LOVE_TEMPLE_FINISH";

        // Unlike the int fields, this field passes ch_task.GetPBMsgInfo() and is tagged
        // PBDT_MESSAGE, so building this description first fetches the description of ch_task.
        CPBFieldInfo fld1 = new CPBFieldInfo (1, "task", false, false, ch_task.GetPBMsgInfo(), typeof(ch_task), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
        gs_PBMsgInfo.AddFldInfo(fld1);
        gs_PBMsgInfo.AddFldInfoFinished();
    }

    return gs_PBMsgInfo;
    }
    
    ////////////////////////////fields/////////////////////////////
    private ch_task _task;
    public ch_task task
    {
         get
         {
            // This is a plain reference: reads return null until it is set, with no exception.
            return _task;
         }
         set
         {
            _task = value;
         }
    }
}
}
