/*
 * Defines four message classes for one package, each implementing PBBase.IPBData and describing
 * its own layout through a static GetPBMsgInfo. That method builds a PBBase.CPBMessageInfo on its
 * first call. It fills in the package name, the message name, the class type and one CPBFieldInfo
 * per field, and ends with AddFldInfoFinished. The result is cached in gs_PBMsgInfo, so every
 * later call returns that same instance. Field values sit in nullable backing fields behind public
 * properties, and int properties throw when read before being set.
 */
namespace PackRichGiftActivity
{
    /// <summary>
    /// A message with no fields: its descriptor carries only the names and the class type.
    /// </summary>
    public class C2B_RICHGIFT_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances of the class; it stays null until GetPBMsgInfo first runs and is
        /// never reset afterwards.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (C2B_RICHGIFT_INFO.gs_PBMsgInfo == null)
            {
                C2B_RICHGIFT_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2B_RICHGIFT_INFO.gs_PBMsgInfo.strPkgName = "PackRichGiftActivity";
                C2B_RICHGIFT_INFO.gs_PBMsgInfo.strMsgName = "C2B_RICHGIFT_INFO";
                C2B_RICHGIFT_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PackRichGiftActivity.C2B_RICHGIFT_INFO);
                // Still called with no fields added, so this descriptor is closed off in the same
                // way as the ones that have fields.
                C2B_RICHGIFT_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2B_RICHGIFT_INFO.gs_PBMsgInfo;
        }
    }

    public class B2C_RICHGIFT_INFO : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Null until begin_time is assigned; the public getter gives no default value for the
        /// unset case.
        /// </summary>
        private int? _begin_time;

        private int? _end_time;

        private int? _baoxiang_id;

        public int begin_time
        {
            get
            {
                // Value throws InvalidOperationException when begin_time was never assigned, so
                // read it only after it has been set; end_time and baoxiang_id behave the same
                // way.
                return this._begin_time.Value;
            }
            set
            {
                this._begin_time = value;
            }
        }

        public int end_time
        {
            get
            {
                return this._end_time.Value;
            }
            set
            {
                this._end_time = value;
            }
        }

        public int baoxiang_id
        {
            get
            {
                return this._baoxiang_id.Value;
            }
            set
            {
                this._baoxiang_id = value;
            }
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (B2C_RICHGIFT_INFO.gs_PBMsgInfo == null)
            {
                B2C_RICHGIFT_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                B2C_RICHGIFT_INFO.gs_PBMsgInfo.strPkgName = "PackRichGiftActivity";
                B2C_RICHGIFT_INFO.gs_PBMsgInfo.strMsgName = "B2C_RICHGIFT_INFO";
                B2C_RICHGIFT_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PackRichGiftActivity.B2C_RICHGIFT_INFO);
                // Field number 1 with name and int type matching the begin_time property; end_time
                // and baoxiang_id follow as 2 and 3 in declaration order with the same flags and
                // PBDT_INT32.
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, "begin_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_RICHGIFT_INFO.gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(2, "end_time", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_RICHGIFT_INFO.gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(3, "baoxiang_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                B2C_RICHGIFT_INFO.gs_PBMsgInfo.AddFldInfo(field);
                B2C_RICHGIFT_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return B2C_RICHGIFT_INFO.gs_PBMsgInfo;
        }
    }

    public class M2C_RICHGIFT_ROLE_SELF : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private int? _rest_times;

        /// <summary>
        /// Exposed as int? rather than int, unlike rest_times; M2C_RICHGIFT_CUR below uses the same
        /// name nick for a string.
        /// </summary>
        private int? _nick;

        public int rest_times
        {
            get
            {
                return this._rest_times.Value;
            }
            set
            {
                this._rest_times = value;
            }
        }

        public int? nick
        {
            get
            {
                // Returns the nullable itself, so reading nick while it is unset yields null
                // instead of throwing.
                return this._nick;
            }
            set
            {
                this._nick = value;
            }
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo == null)
            {
                M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo.strPkgName = "PackRichGiftActivity";
                M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo.strMsgName = "M2C_RICHGIFT_ROLE_SELF";
                M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo.tpCreateMsg = typeof(PackRichGiftActivity.M2C_RICHGIFT_ROLE_SELF);
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, "rest_times", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo.AddFldInfo(field);
                // Differs from the rest_times entry only in the fourth argument being true, on the
                // field whose property is int?.
                field = new PBBase.CPBFieldInfo(2, "nick", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo.AddFldInfo(field);
                M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_RICHGIFT_ROLE_SELF.gs_PBMsgInfo;
        }
    }

    public class M2C_RICHGIFT_CUR : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// A reference type, so it starts as null and the getter returns null until a value is
        /// assigned.
        /// </summary>
        private string _nick;

        public string nick
        {
            get
            {
                return this._nick;
            }
            set
            {
                this._nick = value;
            }
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_RICHGIFT_CUR.gs_PBMsgInfo == null)
            {
                M2C_RICHGIFT_CUR.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_RICHGIFT_CUR.gs_PBMsgInfo.strPkgName = "PackRichGiftActivity";
                M2C_RICHGIFT_CUR.gs_PBMsgInfo.strMsgName = "M2C_RICHGIFT_CUR";
                M2C_RICHGIFT_CUR.gs_PBMsgInfo.tpCreateMsg = typeof(PackRichGiftActivity.M2C_RICHGIFT_CUR);
                // Declared with typeof(string) and PBDT_STRING; the fourth argument stays false
                // here even though the property can hold null.
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                M2C_RICHGIFT_CUR.gs_PBMsgInfo.AddFldInfo(field);
                M2C_RICHGIFT_CUR.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_RICHGIFT_CUR.gs_PBMsgInfo;
        }
    }
}
