using System;
using System.Collections.Generic;
using PackOpeActivity;

namespace PackOpeActivity
{
    public class B2C_OPE_ACTIVITY_MENUS_GET : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public B2C_OPE_ACTIVITY_MENUS_GET()
        {
        }

        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = EncodedStrings.Get(138888);
                gs_PBMsgInfo.strPkgName = EncodedStrings.Get(135318);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.B2C_OPE_ACTIVITY_MENUS_GET);

                global::PBBase.CPBFieldInfo fldInfo = null;

                fldInfo = new global::PBBase.CPBFieldInfo(1, EncodedStrings.Get(15880), false, false, null, typeof(int), global::PBBase.PBTypeEnum.Int32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(2, EncodedStrings.Get(138944), true, true, global::PackOpeActivity.OpeActivityMenu.GetPBMsgInfo(), typeof(List<OpeActivityMenu>), global::PBBase.PBTypeEnum.Reference, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private int? _last_updated = null;
        public int last_updated
        {
            get { return _last_updated.Value; }
            set { _last_updated = value; }
        }

        private List<global::PackOpeActivity.OpeActivityMenu> _arr_ope_act_menu = new List<global::PackOpeActivity.OpeActivityMenu>();

        public List<global::PackOpeActivity.OpeActivityMenu> arr_ope_act_menu
        {
            get { return _arr_ope_act_menu; }
            set { _arr_ope_act_menu = value; }
        }
    }
}
