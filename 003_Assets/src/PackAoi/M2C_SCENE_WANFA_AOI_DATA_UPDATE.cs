using System.Collections.Generic;
using PBBase;

namespace PackAoi
{
    public class M2C_SCENE_WANFA_AOI_DATA_UPDATE : IPBData
    {
        /// 场景->玩家
        /// 玩法对象的数据有更新
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_WANFA_AOI_DATA_UPDATE);
                gs_PBMsgInfo.strMsgName = @"M2C_SCENE_WANFA_AOI_DATA_UPDATE";
                gs_PBMsgInfo.strPkgName = @"PackAoi";
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, @"aoi_objs", true, true, WanfaAoiObjData.GetPBMsgInfo(), typeof(List<WanfaAoiObjData>), (int)PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<WanfaAoiObjData> _aoi_objs;
        public List<WanfaAoiObjData> aoi_objs
        {
            get { return _aoi_objs; }
            set { _aoi_objs = value; }
        }
    }
}
