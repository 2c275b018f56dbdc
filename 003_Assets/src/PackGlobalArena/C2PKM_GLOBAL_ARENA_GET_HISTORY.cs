/*
 * Describes the request message c2pkm_global_arena_get_history, which has no fields, so only its
 * cached descriptor and an empty constructor exist.
 */
namespace PackGlobalArena
{
    // C++定义c2pkm_global_arena_get_history
    public class C2PKM_GLOBAL_ARENA_GET_HISTORY : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGlobalArena";
                // The registered name is this lowercase string, not the class name.
                gs_PBMsgInfo.strMsgName = "c2pkm_global_arena_get_history";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKM_GLOBAL_ARENA_GET_HISTORY);
                //没有变量定义
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }
            else
            {
                return gs_PBMsgInfo;
            }
        }
        #region 属性定义
        #endregion
        //构造函数
        public  C2PKM_GLOBAL_ARENA_GET_HISTORY()
        {
        }
    }
}
