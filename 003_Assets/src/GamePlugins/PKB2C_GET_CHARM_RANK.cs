/*
 * Defines the rank reply with from (tag 1, int32) and ranks (tag 2, a list of CharmRank messages).
 * Its descriptor is made on the first GetPBMsgInfo call, which also fetches the CharmRank
 * descriptor. After that it is reused from a static field.
 */
using PBBase;
using PackTeam;
using System.Collections.Generic;
using System.Linq;
namespace PackPkCharm
{
    // PKMSGID_GET_CHARM_RANK
    public class PKB2C_GET_CHARM_RANK : IPBData
    {
        #region common

        private static CPBMessageInfo gs_PBMsgInfo;
        public PKB2C_GET_CHARM_RANK()
        {
        }
        
        //静态获取消息名称
        public static CPBMessageInfo GetPBMsgInfo()
        { 
            if(gs_PBMsgInfo == null) 
            { 
                gs_PBMsgInfo = new CPBMessageInfo(); 
                gs_PBMsgInfo.strMsgName = "PKB2C_GET_CHARM_RANK"; 
                gs_PBMsgInfo.strPkgName = "PackPkCharm"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GET_CHARM_RANK);

                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "from", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(2, "ranks", true, true, CharmRank.GetPBMsgInfo(), typeof(List<CharmRank>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            } 
            return gs_PBMsgInfo;
        } 
        
        #endregion
		
		// 开始的位置
        int? _from = default(int?);
        public int from
        {
            // As in the request, from is backed by a nullable int and throws if read before it is
            // set. ranks instead starts as an empty list, so a reply with no entries reads as
            // Count 0 rather than null.
            get { return this._from.Value; }
            set { this._from = value; }
        }
		// 由于高频实时刷新的缘故，返回从第几个开始吧，方便刷新下一页
        List<CharmRank> _ranks = new List<CharmRank>();
        public List<CharmRank> ranks
        {
            get { return this._ranks; }
            set { this._ranks = value; }
        }
    }
}
