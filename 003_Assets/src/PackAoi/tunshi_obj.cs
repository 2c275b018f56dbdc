using PBBase;

namespace PackAoi
{
    public class tunshi_obj : IPBData
    {
        /// 场景里的吞噬物件（位置、主人名字、装备）
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(tunshi_obj);
                gs_PBMsgInfo.strMsgName = @"tunshi_obj";
                gs_PBMsgInfo.strPkgName = @"PackAoi";
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, @"aoi_id", false, false, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, @"x", false, false, null, typeof(float), (int)PBMSG_DATATYPE.PBDT_FLOAT, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, @"y", false, false, null, typeof(float), (int)PBMSG_DATATYPE.PBDT_FLOAT, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, @"nick", false, true, null, typeof(string), (int)PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, @"equip_id", false, true, null, typeof(int), (int)PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, @"diy_name", false, true, null, typeof(string), (int)PBMSG_DATATYPE.PBDT_STRING, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        private static CPBMessageInfo gs_PBMsgInfo;
        public int aoi_id { get; set; }
        public float x { get; set; }
        public float y { get; set; }
        public string nick { get; set; }
        public int equip_id { get; set; }
        public string diy_name { get; set; }
    }
}
