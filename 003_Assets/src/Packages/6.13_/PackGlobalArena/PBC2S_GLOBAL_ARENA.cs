/*
 * Defines the two-field message c2pkm_global_arena_pk_finish: an int passive_arena_id at tag 1 and
 * a bool is_win at tag 2. GetPBMsgInfo caches the description in a static on first use, and the
 * instance properties keep their values in Nullable backing fields.
 */
using System;
namespace PackGlobalArena
{
    // C++定义c2pkm_global_arena_pk_finish
    public class C2PKM_GLOBAL_ARENA_PK_FINISH : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGlobalArena";
                gs_PBMsgInfo.strMsgName = "c2pkm_global_arena_pk_finish";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_GLOBAL_ARENA_PK_FINISH);
                //[1] = passive_arena_id
                PBBase.CPBFieldInfo fldinfo_passive_arena_id = new PBBase.CPBFieldInfo(1,"passive_arena_id",false,false,null,typeof(int),(int)PBBase.PBMSG_DATATYPE.PBDT_INT32,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_passive_arena_id);
                //[2] = is_win
                PBBase.CPBFieldInfo fldinfo_is_win = new PBBase.CPBFieldInfo(2,"is_win",false,false,null,typeof(bool),(int)PBBase.PBMSG_DATATYPE.PBDT_BOOL,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_is_win);
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #region 属性定义
        //passive_arena_id 字段的属性.
        private System.Nullable<int> _passive_arena_id = null;
        public int passive_arena_id
        {
            get { return _passive_arena_id.Value; }
            set { _passive_arena_id = value;}
         }//is_win 字段的属性.
        /// <summary>
        /// Unset fields stay null, and their getters throw InvalidOperationException until a value
        /// is assigned, so set both fields before reading either.
        /// </summary>
        private System.Nullable<bool> _is_win = null;
        public bool is_win
        {
            get { return _is_win.Value; }
            set { _is_win = value;}
         }
        #endregion
        //构造函数
        public  C2PKM_GLOBAL_ARENA_PK_FINISH()
        {
        }
    }
}
