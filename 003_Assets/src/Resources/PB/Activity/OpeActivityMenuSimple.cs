/*
 * Describes a reduced menu entry with four of OpeActivityMenu's fields and holds their values.
 * Field numbers 1, 6, 8 and 9 and their name arguments match the ones OpeActivityMenu registers,
 * and the descriptor is built once on the first GetPBMsgInfo call.
 */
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
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138786);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.OpeActivityMenuSimple);

                global::PBBase.CPBFieldInfo fldInfo = null;

                fldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Unlike in OpeActivityMenu, field 6 is registered here with the second boolean
                // argument set to true, and its property below is nullable to match.
                fldInfo = new global::PBBase.CPBFieldInfo(6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138640), false, true, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(8, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138698), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new global::PBBase.CPBFieldInfo(9, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138726), false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Called after the fourth field so the descriptor is complete before it is cached
                // and returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private int? _id = null;
        public int id
        {
            // Only id throws InvalidOperationException when read unset; the other three properties
            // return null instead.
            get { return _id.Value; }
            set { _id = value; }
        }

        private byte? _panel_type_id = null;
        /// <summary>
        /// For example, a new instance reads panel_type_id as null, while OpeActivityMenu's byte
        /// property for the same field number would throw.
        /// </summary>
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
