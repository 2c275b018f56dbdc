using PBBase;

namespace PackGarnetor
{
    /// <summary>
    /// 坐标点
    /// </summary>
    public class pos : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private float? _x;
        private float? _y;

        public pos()
        {
        }

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGarnetor";
                gs_PBMsgInfo.strMsgName = "pos";
                gs_PBMsgInfo.tpCreateMsg = typeof(pos);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "x", false, false, null, typeof(float), (int)PBMSG_DATATYPE.PBDT_FLOAT));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "y", false, false, null, typeof(float), (int)PBMSG_DATATYPE.PBDT_FLOAT));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public float x
        {
            get { return _x.Value; }
            set { _x = value; }
        }

        public float y
        {
            get { return _y.Value; }
            set { _y = value; }
        }
    }
}
