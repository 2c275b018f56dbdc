/*
 * Defines a paging request for the charm rank with two int32 fields, from at tag 1 and num at tag
 * 2. GetPBMsgInfo builds its descriptor once and caches it statically. The reply
 * PKB2C_GET_CHARM_RANK sends a from field back under the same tag.
 */
using PBBase;
using PackTeam;
using System.Linq;
namespace PackPkCharm
{
    // PKMSGID_GET_CHARM_RANK
    public class C2PKB_GET_CHARM_RANK : IPBData
    {
        #region common

        private static CPBMessageInfo gs_PBMsgInfo;
        public C2PKB_GET_CHARM_RANK()
        {
        }
        
        //静态获取消息名称
        public static CPBMessageInfo GetPBMsgInfo()
        { 
            if(gs_PBMsgInfo == null) 
            { 
                gs_PBMsgInfo = new CPBMessageInfo(); 
                gs_PBMsgInfo.strMsgName = "C2PKB_GET_CHARM_RANK"; 
                gs_PBMsgInfo.strPkgName = "PackPkCharm"; 
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_GET_CHARM_RANK);

                CPBFieldInfo pbFldInfo = null;
                pbFldInfo = new CPBFieldInfo(1, "from", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFldInfo);
                pbFldInfo = new CPBFieldInfo(2, "num", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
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
            // The backing field is a nullable int. Reading from before it is assigned throws
            // InvalidOperationException from Nullable.Value, while assigning 0 makes it read 0.
            get { return this._from.Value; }
            set { this._from = value; }
        }
		// 需要几条
        int? _num = default(int?);
        public int num
        {
            // num follows the same rule and must be set before it is read.
            get { return this._num.Value; }
            set { this._num = value; }
        }
    }
}
