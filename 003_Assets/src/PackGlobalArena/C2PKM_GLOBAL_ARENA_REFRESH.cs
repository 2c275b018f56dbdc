/*
 * Declares a message with no fields. GetPBMsgInfo fills in its descriptor on the first call, with
 * package name, message name and the type to instantiate, then closes field registration and
 * returns the cached descriptor.
 */
namespace PackGlobalArena {
using PBBase;
using System.Runtime.CompilerServices;

public class C2PKM_GLOBAL_ARENA_REFRESH:IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public C2PKM_GLOBAL_ARENA_REFRESH()
    {
        ;
    }
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    
    public static CPBMessageInfo GetPBMsgInfo()//Now It's C2PKM_GLOBAL_ARENA_REFRESH 's CPBMessageInfo
    {
        // Only the first call allocates and configures the descriptor; every later call returns
        // the stored object.
        if(null == gs_PBMsgInfo)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGlobalArena" ;
            gs_PBMsgInfo.strMsgName = "C2PKM_GLOBAL_ARENA_REFRESH" ;
            gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_GLOBAL_ARENA_REFRESH) ;
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        
        return gs_PBMsgInfo;
    }
}

}
