/*
 * Declares a message with one 32-bit integer field and its descriptor. GetPBMsgInfo builds the
 * descriptor once and caches it. The property stores the field value in a nullable backing field.
 */
namespace PackGlobalArena {
using System;
using PBBase;
using System.Runtime.CompilerServices;

public class C2PKM_GLOBAL_ARENA_PK_START:IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Null until the setter runs, which tells "never assigned" apart from an assigned 0.
    /// </summary>
    private int? _passive_arena_id;
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public C2PKM_GLOBAL_ARENA_PK_START()
    {
        ;
    }
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    
    public static CPBMessageInfo GetPBMsgInfo()//Now It's C2PKM_GLOBAL_ARENA_PK_START 's CPBMessageInfo
    {
        CPBFieldInfo stPBFldInfo;
        if(null == gs_PBMsgInfo)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGlobalArena" ;
            gs_PBMsgInfo.strMsgName = "C2PKM_GLOBAL_ARENA_PK_START" ;
            gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_GLOBAL_ARENA_PK_START) ;
            // Field number 1, named to match the property, typed as Int32 with the INT32 wire data
            // type; the two boolean flag pairs are left false.
            stPBFldInfo= new CPBFieldInfo(1, "passive_arena_id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            // Every field must be added before AddFldInfoFinished is called on the next line.
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        
        return gs_PBMsgInfo;
    }
    public int passive_arena_id
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        
        set { _passive_arena_id = value; }
        // The cast unwraps the nullable, so reading before any assignment throws
        // InvalidOperationException instead of returning 0.
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return (int) _passive_arena_id; }
    }
}

}
