/*
 * Describes one menu entry with ten numbered fields and holds their values;
 * B2C_OPE_ACTIVITY_MENUS_GET references this descriptor for its list field. GetPBMsgInfo fills the
 * static descriptor on its first call, adding fields 1 to 10 in order and then calling
 * AddFldInfoFinished, and returns the cached object afterwards. Every value except title sits in a
 * nullable backing field that starts empty. Fields 1 and 3 to 7 have non-nullable properties that
 * throw when read unset, while fields 8 to 10 expose the nullable value directly.
 */
using System;

namespace PackOpeActivity
{
    public class OpeActivityMenu : global::PBBase.IPBData
    {
        /// <summary>
        /// Stays null until the first GetPBMsgInfo call; afterwards that call returns this same
        /// descriptor.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public OpeActivityMenu()
        {
        }

        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "OpeActivityMenu";
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.OpeActivityMenu);

                global::PBBase.CPBFieldInfo fldInfo = null;

                fldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138612), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138626), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Field 6 is the first of two byte fields, registered with the UINT8 data type to
                // match its byte property.
                fldInfo = new global::PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138640), false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(7, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138670), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // From here on the second boolean argument is true; fields 8 to 10 are exactly the
                // ones whose properties return nullable values, so an unset value reads as null
                // instead of throwing.
                fldInfo = new global::PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138698), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138726), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138760), false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Runs after all ten fields are added, so each field is registered before the
                // descriptor is returned and cached.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private int? _id = null;
        public int id
        {
            // Throws InvalidOperationException when read before a value is set; the same holds for
            // stime, etime, order_by, panel_type_id and func_open_id.
            get { return _id.Value; }
            set { _id = value; }
        }

        private string _title = null;
        public string title
        {
            // A plain reference that reads as null when unset, so unlike the int fields it never
            // throws.
            get { return _title; }
            set { _title = value; }
        }

        private int? _stime = null;
        public int stime
        {
            get { return _stime.Value; }
            set { _stime = value; }
        }

        private int? _etime = null;
        public int etime
        {
            get { return _etime.Value; }
            set { _etime = value; }
        }

        private int? _order_by = null;
        public int order_by
        {
            get { return _order_by.Value; }
            set { _order_by = value; }
        }

        private byte? _panel_type_id = null;
        public byte panel_type_id
        {
            get { return _panel_type_id.Value; }
            set { _panel_type_id = value; }
        }

        private int? _func_open_id = null;
        public int func_open_id
        {
            get { return _func_open_id.Value; }
            set { _func_open_id = value; }
        }

        private int? _ope_gourp_id = null;
        /// <summary>
        /// Returns the nullable value as is, so callers must check HasValue; one_act_item_id and
        /// diy_open_id below follow the same rule.
        /// </summary>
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

        private byte? _diy_open_id = null;
        public byte? diy_open_id
        {
            get { return _diy_open_id; }
            set { _diy_open_id = value; }
        }
    }
}
