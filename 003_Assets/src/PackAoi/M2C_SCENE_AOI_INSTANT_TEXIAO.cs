using System;
using PBBase;

namespace PackAoi
{
    public class M2C_SCENE_AOI_INSTANT_TEXIAO : IPBData
    {
        /// 场景->玩家
        /// 对象身上的即时特效: sort_id 1 积分变化, 2 分数变化
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_AOI_INSTANT_TEXIAO);
                gs_PBMsgInfo.strMsgName = @"M2C_SCENE_AOI_INSTANT_TEXIAO";
                gs_PBMsgInfo.strPkgName = @"PackAoi";
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, @"aoi_id", false, true, null, typeof(Int32), (int)PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, @"sort_id", false, true, null, typeof(Int32), (int)PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, @"value", false, true, null, typeof(Int32), (int)PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        private Int32? _aoi_id;
        private Int32? _sort_id;
        private Int32? _value;
        public Int32 aoi_id
        {
            get { return _aoi_id ?? 0; }
            set { _aoi_id = value; }
        }
        public Int32 sort_id
        {
            get { return _sort_id ?? 0; }
            set { _sort_id = value; }
        }
        public Int32 value
        {
            get { return _value ?? 0; }
            set { _value = value; }
        }
    }
}
