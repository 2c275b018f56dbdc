/*
 * Declares a message with no fields and its descriptor. GetPBMsgInfo builds the descriptor on the
 * first call, with package name, message name and the type to instantiate, then returns that same
 * cached instance on every later call.
 */
namespace PackGlobalArena {
using PBBase;
using System.Runtime.CompilerServices;

public class C2PKM_GLOBAL_ARENA_BAOMING:IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public C2PKM_GLOBAL_ARENA_BAOMING()
    {
        ;
    }
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    
    public static CPBMessageInfo GetPBMsgInfo()//Now It's C2PKM_GLOBAL_ARENA_BAOMING 's CPBMessageInfo
    {
        // The static field stays null until the first call, so the setup below runs once per
        // process unless it is reset elsewhere.
        if(null == gs_PBMsgInfo)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGlobalArena" ;
            gs_PBMsgInfo.strMsgName = "C2PKM_GLOBAL_ARENA_BAOMING" ;
            gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_GLOBAL_ARENA_BAOMING) ;
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        
        return gs_PBMsgInfo;
    }
}

}
