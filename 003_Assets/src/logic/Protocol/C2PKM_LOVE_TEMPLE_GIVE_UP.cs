/*
 * Carries the task_id for the PackLoverTemple message C2PKM_LOVE_TEMPLE_GIVE_UP, with a static,
 * lazily built description shared by all instances.
 */
using PBBase;

namespace PackLoverTemple
{
public class C2PKM_LOVE_TEMPLE_GIVE_UP : PBBase.IPBData
{

    private static CPBMessageInfo gs_PBMsgInfo;
    
    public C2PKM_LOVE_TEMPLE_GIVE_UP () {}

    public static CPBMessageInfo GetPBMsgInfo ()
    {
    // The null check makes the first call fill gs_PBMsgInfo; afterwards the cached object is
    // returned unchanged.
    if (gs_PBMsgInfo == null)
    {
        gs_PBMsgInfo = new CPBMessageInfo();

        gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_LOVE_TEMPLE_GIVE_UP);
        gs_PBMsgInfo.strPkgName = "PackLoverTemple";
        gs_PBMsgInfo.strMsgName = "C2PKM_LOVE_TEMPLE_GIVE_UP";

        CPBFieldInfo fld1 = new CPBFieldInfo (1, "task_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
        gs_PBMsgInfo.AddFldInfo(fld1);

        // Called once, after the only field has been added.
        gs_PBMsgInfo.AddFldInfoFinished();
    }

    return gs_PBMsgInfo;
    }
    
    ////////////////////////////fields/////////////////////////////

    private int? _task_id;
    public int task_id
    {
         get
         {
            // Throws InvalidOperationException if task_id was never set.
            return _task_id.Value;
         }
         set
         {
            _task_id = value;
         }
    }

}
}
