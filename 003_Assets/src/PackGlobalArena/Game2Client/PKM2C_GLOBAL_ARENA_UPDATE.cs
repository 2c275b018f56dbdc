/*
 * A message with three fields: an own global_arena, a list of global_arena and a nullable int
 * total_honour. They are numbered 1 to 3 and use the same type and flag arguments as the matching
 * fields of PKM2C_GLOBAL_ARENA_GET_INFO, though total_honour is number 3 here rather than 6.
 * GetPBMsgInfo builds and caches the descriptor on the first call, fetching the nested
 * global_arena descriptor before it registers the fields and seals the list with
 * AddFldInfoFinished.
 */
namespace PackGlobalArena {
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;

public class PKM2C_GLOBAL_ARENA_UPDATE:IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;
    private global_arena _my_arena;
    private List<global_arena> _arenas;
    private int? _total_honour;
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public PKM2C_GLOBAL_ARENA_UPDATE()
    {
        ;
    }
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    
    public static CPBMessageInfo GetPBMsgInfo()//Now It's PKM2C_GLOBAL_ARENA_UPDATE 's CPBMessageInfo
    {
        CPBFieldInfo stPBFldInfo;
        if(null == gs_PBMsgInfo)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGlobalArena" ;
            gs_PBMsgInfo.strMsgName = "PKM2C_GLOBAL_ARENA_UPDATE" ;
            gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GLOBAL_ARENA_UPDATE) ;
            // my_arena is a single nested message, so it passes global_arena's descriptor with
            // PBDT_MESSAGE and false as the third argument.
            stPBFldInfo= new CPBFieldInfo(1, "my_arena", false, true, global_arena.GetPBMsgInfo(), typeof(global_arena), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            // arenas differs from my_arena by passing true as the third argument and using a List
            // type, but both take the global_arena descriptor.
            stPBFldInfo= new CPBFieldInfo(2, "arenas", true, true, global_arena.GetPBMsgInfo(), typeof(List<global_arena>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            // total_honour is exposed as int?, so an unset value reads back as null instead of
            // throwing the way the int-typed properties in the other messages do.
            stPBFldInfo= new CPBFieldInfo(3, "total_honour", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        
        return gs_PBMsgInfo;
    }
    public global_arena my_arena
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        
        set { _my_arena = value; }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return (global_arena) _my_arena; }
    }
    public List<global_arena> arenas
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        
        set { _arenas = value; }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return (List<global_arena>) _arenas; }
    }
    public int? total_honour
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        
        set { _total_honour = value; }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return (int?) _total_honour; }
    }
}

}
