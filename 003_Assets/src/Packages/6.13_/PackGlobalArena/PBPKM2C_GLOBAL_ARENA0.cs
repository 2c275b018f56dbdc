/*
 * Defines pkm2c_global_arena_get_history, whose only field, arr_pk_log at tag 1, is a List of
 * ArenaPKLog records. Building its description calls ArenaPKLog.GetPBMsgInfo, which creates or
 * reuses the nested record's description and attaches it to the field.
 */
using System.Collections.Generic;
namespace PackGlobalArena
{
    // C++定义pkm2c_global_arena_get_history
    public class PKM2C_GLOBAL_ARENA_GET_HISTORY : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGlobalArena";
                gs_PBMsgInfo.strMsgName = "pkm2c_global_arena_get_history";
                gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_GLOBAL_ARENA_GET_HISTORY);
                //[1] = arr_pk_log
                PBBase.CPBFieldInfo fldinfo_arr_pk_log = new PBBase.CPBFieldInfo(1,"arr_pk_log",true,true,ArenaPKLog.GetPBMsgInfo(),typeof(List<ArenaPKLog>),(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE,false, false);
                gs_PBMsgInfo.AddFldInfo(fldinfo_arr_pk_log);
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #region 属性定义
        //arr_pk_log 结构体数组的属性.
        private List<ArenaPKLog> _arr_pk_log = null;
        public List<ArenaPKLog> arr_pk_log
        {
            get { return _arr_pk_log; }
            set { _arr_pk_log = value; }
        }
        #endregion
        //构造函数
        public  PKM2C_GLOBAL_ARENA_GET_HISTORY()
        {
        }
    }
}
