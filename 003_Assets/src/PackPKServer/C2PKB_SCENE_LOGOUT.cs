/*
 * Defines a message type carrying game_type_id and child_game_type_id as int properties backed by
 * nullable ints. A static GetPBMsgInfo builds one PBBase.CPBMessageInfo on first use and caches
 * it. The descriptor names package PackPKServer, message C2PKB_SCENE_LOGOUT and this class as the
 * type to create. It registers the two fields in the order the properties are declared.
 */
using System;
using System.Runtime.CompilerServices;

namespace PackPKServer
{
    public class C2PKB_SCENE_LOGOUT : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public System.Int32 game_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if game_type_id was never set, because the
                // nullable backing field is read through Value.
                return (_game_type_id.Value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _game_type_id = value;
            }
        }
        private System.Int32? _game_type_id;
        public System.Int32 child_game_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (_child_game_type_id.Value);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _child_game_type_id = value;
            }
        }
        private System.Int32? _child_game_type_id;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2PKB_SCENE_LOGOUT()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2PKB_SCENE_LOGOUT.gs_PBMsgInfo == null)
            {
                C2PKB_SCENE_LOGOUT.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2PKB_SCENE_LOGOUT.gs_PBMsgInfo.strPkgName = "PackPKServer";
                C2PKB_SCENE_LOGOUT.gs_PBMsgInfo.strMsgName = "C2PKB_SCENE_LOGOUT";
                C2PKB_SCENE_LOGOUT.gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_SCENE_LOGOUT);
                // C2M_SCENE_LEAVE_PK_SERVER registers its same-named fields with first arguments 2
                // and 3, but here they use 1 and 2. AddFldInfoFinished is called only after the
                // last AddFldInfo.
                PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, "game_type_id", false, false, null, typeof(int), 12, false, false);
                C2PKB_SCENE_LOGOUT.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                cPBFieldInfo = new PBBase.CPBFieldInfo(2, "child_game_type_id", false, false, null, typeof(int), 12, false, false);
                C2PKB_SCENE_LOGOUT.gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                C2PKB_SCENE_LOGOUT.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2PKB_SCENE_LOGOUT.gs_PBMsgInfo;
        }
    }
}
