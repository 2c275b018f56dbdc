using System;

namespace PackOpeActivity
{
    public class OpeActivityMenuSimple : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public OpeActivityMenuSimple()
        {
        }

        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = EncodedStrings.Get(138786);
                gs_PBMsgInfo.strPkgName = EncodedStrings.Get(135318);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.OpeActivityMenuSimple);

                global::PBBase.CPBFieldInfo fldInfo = null;

                fldInfo = new global::PBBase.CPBFieldInfo(1, EncodedStrings.Get(13122), false, false, null, typeof(int), global::PBBase.PBTypeEnum.Int32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(6, EncodedStrings.Get(138640), false, true, null, typeof(byte), global::PBBase.PBTypeEnum.UInt8, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(8, EncodedStrings.Get(138698), false, true, null, typeof(int), global::PBBase.PBTypeEnum.Int32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(9, EncodedStrings.Get(138726), false, true, null, typeof(int), global::PBBase.PBTypeEnum.Int32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private int? _id = null;
        public int id
        {
            get { return _id.Value; }
            set { _id = value; }
        }

        private byte? _panel_type_id = null;
        public byte? panel_type_id
        {
            get { return _panel_type_id; }
            set { _panel_type_id = value; }
        }

        private int? _ope_gourp_id = null;
        public int? ope_gourp_id
        {
            get { return _ope_gourp_id; }
            set { _ope_gourp_id = value; }
        }

        private int? _one_act_item_id = null;
        public int? one_act_item_id
        {
            get { return _one_act_item_id; }
            set { _one_act_item_id = value; }
        }
    }

}
