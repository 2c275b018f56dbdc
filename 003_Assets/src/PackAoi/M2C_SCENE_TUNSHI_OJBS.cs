using System.Collections.Generic;
using PBBase;

namespace PackAoi
{
    public class M2C_SCENE_TUNSHI_OJBS : IPBData
    {
        /// 场景->玩家
        /// 场景里所有的吞噬物件
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_TUNSHI_OJBS);
                gs_PBMsgInfo.strMsgName = @"M2C_SCENE_TUNSHI_OJBS";
                gs_PBMsgInfo.strPkgName = @"PackAoi";
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, @"aoi_objs", true, true, tunshi_obj.GetPBMsgInfo(), typeof(List<tunshi_obj>), (int)PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private List<tunshi_obj> _aoi_objs;
        public List<tunshi_obj> aoi_objs
        {
            get { return _aoi_objs; }
            set { _aoi_objs = value; }
        }
    }
}
