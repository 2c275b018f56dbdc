/*
 * Defines three serializable message types in the PackChAttribPrint package: a request carrying
 * one attribute name, a reply carrying two names plus four lists of attrib_info entries, and the
 * attrib_info entry itself with a model string, an int base and a float percentage. Each type
 * keeps its values in private backing fields. On the first call to GetPBMsgInfo, each type builds
 * a CPBMessageInfo that lists every field by number, name, CLR type and data type, and caches it.
 * The reply's description embeds attrib_info's own description for its list fields, so building
 * the reply's metadata also builds attrib_info's.
 */
using System;
using System.Collections.Generic;
using PBBase;

#pragma warning disable 108,414

namespace PackChAttribPrint
{
    /// <summary>
    /// package name: PackChAttribPrint;
    /// message name: attrib_info;
    /// </summary>
    public class attrib_info : PBBase.IPBData
    {
        private string _model;
        public string model
        {
            get { return _model; }
            set { _model = value; }
        }

        /// <summary>
        /// Nullable backing value that stays null until attrib_base is assigned. Until then the
        /// getter's .Value throws InvalidOperationException, so read attrib_base only after a value
        /// has been set, for example by filling the message from received data.
        /// </summary>
        private System.Nullable<int> _attrib_base;
        public int attrib_base
        {
            get { return _attrib_base.Value; }
            set { _attrib_base = value; }
        }

        /// <summary>
        /// Same rule as attrib_base: reading attrib_perc before any assignment throws
        /// InvalidOperationException, because .Value is taken from an empty nullable.
        /// </summary>
        private System.Nullable<float> _attrib_perc;
        public float attrib_perc
        {
            get { return _attrib_perc.Value; }
            set { _attrib_perc = value; }
        }

        /// <summary>
        /// Builds the description once and stores it in gs_PBMsgInfo; every later call returns that
        /// same object without rebuilding. Each entry pairs a field number (1 to 3 here) with the
        /// matching property name, its CLR type and a PBMSG_DATATYPE, so a renamed or retyped
        /// property needs its entry changed to match.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChAttribPrint";
                gs_PBMsgInfo.strMsgName = "attrib_info";

                CPBFieldInfo fldInfo;
                fldInfo = new PBBase.CPBFieldInfo(1, "model", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, "attrib_base", false, false, null, typeof(System.Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(3, "attrib_perc", false, false, null, typeof(System.Single), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Closes the field list after the last AddFldInfo and before the creation type is
                // recorded; any new field has to be added above this call.
                gs_PBMsgInfo.AddFldInfoFinished();
                // Records which class the description stands for, here attrib_info itself.
                gs_PBMsgInfo.tpCreateMsg = typeof(PackChAttribPrint.attrib_info);
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Shared by all attrib_info instances; null until the first GetPBMsgInfo call triggers
        /// construction.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
    }	// end of class attrib_info


    /// <summary>
    /// package name: PackChAttribPrint;
    /// message name: C2M_GET_ATTRIB_TEST_GET_CH;
    /// </summary>
    public class C2M_GET_ATTRIB_TEST_GET_CH : PBBase.IPBData
    {
        private string _attrib_name;
        public string attrib_name
        {
            get { return _attrib_name; }
            set { _attrib_name = value; }
        }

        /// <summary>
        /// Follows the same build-once pattern as attrib_info, with a single string field numbered
        /// 1.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChAttribPrint";
                gs_PBMsgInfo.strMsgName = "C2M_GET_ATTRIB_TEST_GET_CH";

                CPBFieldInfo fldInfo;
                fldInfo = new PBBase.CPBFieldInfo(1, "attrib_name", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(PackChAttribPrint.C2M_GET_ATTRIB_TEST_GET_CH);
            }
            return gs_PBMsgInfo;
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
    }	// end of class C2M_GET_ATTRIB_TEST_GET_CH


    /// <summary>
    /// package name: PackChAttribPrint;
    /// message name: M2C_GET_ATTRIB_TEST_GET_CH;
    /// </summary>
    public class M2C_GET_ATTRIB_TEST_GET_CH : PBBase.IPBData
    {
        private string _attrib_name;
        public string attrib_name
        {
            get { return _attrib_name; }
            set { _attrib_name = value; }
        }

        private string _attrib_perc_name;
        public string attrib_perc_name
        {
            get { return _attrib_perc_name; }
            set { _attrib_perc_name = value; }
        }

        /// <summary>
        /// No list fields have an initializer, so each stays null until it is assigned; a caller
        /// must create the list before adding entries to it.
        /// </summary>
        private System.Collections.Generic.List<PackChAttribPrint.attrib_info> _ch_attrib;
        public System.Collections.Generic.List<PackChAttribPrint.attrib_info> ch_attrib
        {
            get { return _ch_attrib; }
            set { _ch_attrib = value; }
        }

        private System.Collections.Generic.List<PackChAttribPrint.attrib_info> _fight_pet_attrib;
        public System.Collections.Generic.List<PackChAttribPrint.attrib_info> fight_pet_attrib
        {
            get { return _fight_pet_attrib; }
            set { _fight_pet_attrib = value; }
        }

        private System.Collections.Generic.List<PackChAttribPrint.attrib_info> _htn_pet_attrib;
        public System.Collections.Generic.List<PackChAttribPrint.attrib_info> htn_pet_attrib
        {
            get { return _htn_pet_attrib; }
            set { _htn_pet_attrib = value; }
        }

        private System.Collections.Generic.List<PackChAttribPrint.attrib_info> _htw_pet_attrib;
        public System.Collections.Generic.List<PackChAttribPrint.attrib_info> htw_pet_attrib
        {
            get { return _htw_pet_attrib; }
            set { _htw_pet_attrib = value; }
        }

        /// <summary>
        /// Builds and caches the reply description in the same way as the other types. Field 2
        /// passes false, true where field 1 passes false, false. The four list fields, numbered 3
        /// to 6, pass true, true, use PBDT_MESSAGE and give attrib_info's description as their
        /// nested element info.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackChAttribPrint";
                gs_PBMsgInfo.strMsgName = "M2C_GET_ATTRIB_TEST_GET_CH";

                CPBFieldInfo fldInfo;
                fldInfo = new PBBase.CPBFieldInfo(1, "attrib_name", false, false, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(2, "attrib_perc_name", false, true, null, typeof(System.String), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                // The first of these calls may build attrib_info's description. Each later call
                // returns the cached instance, so all four list fields refer to one shared
                // attrib_info description.
                fldInfo = new PBBase.CPBFieldInfo(3, "ch_attrib", true, true, attrib_info.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackChAttribPrint.attrib_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(4, "fight_pet_attrib", true, true, attrib_info.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackChAttribPrint.attrib_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(5, "htn_pet_attrib", true, true, attrib_info.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackChAttribPrint.attrib_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo(6, "htw_pet_attrib", true, true, attrib_info.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackChAttribPrint.attrib_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(PackChAttribPrint.M2C_GET_ATTRIB_TEST_GET_CH);
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Caches the reply description, separately from the attrib_info and request caches; null
        /// until the first GetPBMsgInfo call on this class.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
    }	// end of class M2C_GET_ATTRIB_TEST_GET_CH

}  // end of namespace PackChAttribPrint
