/*
 * A message with six fields: an own global_arena, a list of global_arena, a history_info, a float
 * score_radius, and the ints score_base and total_honour. GetPBMsgInfo builds the descriptor only
 * once. It fetches the nested descriptors from global_arena and history_info through their own
 * GetPBMsgInfo, registers fields 1 to 6 in order and seals the list with AddFldInfoFinished. Each
 * property simply stores or returns its private field.
 */
namespace PackGlobalArena {
using System;
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;

public class PKM2C_GLOBAL_ARENA_GET_INFO:IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;
    private global_arena _my_arena;
    private List<global_arena> _arenas;
    private history_info _history;
    private Single? _score_radius;
    private int? _score_base;
    private int? _total_honour;
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public PKM2C_GLOBAL_ARENA_GET_INFO()
    {
        ;
    }
    
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    
    public static CPBMessageInfo GetPBMsgInfo()//Now It's PKM2C_GLOBAL_ARENA_GET_INFO 's CPBMessageInfo
    {
        CPBFieldInfo stPBFldInfo;
        if(null == gs_PBMsgInfo)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "PackGlobalArena" ;
            gs_PBMsgInfo.strMsgName = "PKM2C_GLOBAL_ARENA_GET_INFO" ;
            gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GLOBAL_ARENA_GET_INFO) ;
            // Nested message fields pass the child's descriptor together with PBDT_MESSAGE. The
            // global_arena descriptor is requested here and again for arenas.
            stPBFldInfo= new CPBFieldInfo(1, "my_arena", false, true, global_arena.GetPBMsgInfo(), typeof(global_arena), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            // Of all the fields here, only arenas passes true as the third argument and uses a
            // List<global_arena> type. It shares the global_arena descriptor with my_arena.
            stPBFldInfo= new CPBFieldInfo(2, "arenas", true, true, global_arena.GetPBMsgInfo(), typeof(List<global_arena>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            stPBFldInfo= new CPBFieldInfo(3, "history", false, true, history_info.GetPBMsgInfo(), typeof(history_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            // score_radius pairs Single with PBDT_FLOAT. Its getter casts the nullable backing
            // field, so it throws InvalidOperationException if the value was never set.
            stPBFldInfo= new CPBFieldInfo(4, "score_radius", false, false, null, typeof(Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            stPBFldInfo= new CPBFieldInfo(5, "score_base", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(stPBFldInfo);
            // Unlike score_base, total_honour passes true as the fourth argument, as the three
            // message fields do. Its property stays int?, so an unset value reads back as null
            // rather than throwing.
            stPBFldInfo= new CPBFieldInfo(6, "total_honour", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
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
    public history_info history
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        
        set { _history = value; }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return (history_info) _history; }
    }
    public Single score_radius
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        
        set { _score_radius = value; }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return (Single) _score_radius; }
    }
    public int score_base
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        
        set { _score_base = value; }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get { return (int) _score_base; }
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
