/*
 * Declares the PackGangLog messages for the PBBase message layer. Each class builds one static
 * descriptor on first request, listing its fields by number, name and CLR type, and keeps its
 * values in properties. C2B_GANG_LOG_GET carries a single log_type value. B2C_GANG_LOG_GET carries
 * a list of GangLogInfo entries, and its descriptor embeds GangLogInfo's own descriptor.
 * Value-typed properties throw if read before they are set, while string and list properties just
 * return null.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace PackGangLog
{

    public class GangLogInfo : global::PBBase.IPBData
    {
        /// <summary>
        /// Descriptor shared by every GangLogInfo instance; it stays null until GetPBMsgInfo first
        /// runs.
        /// </summary>
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// The first call fills the descriptor and caches it, and later calls return that same
        /// object. Fields are added in number order, one to seven, and AddFldInfoFinished is called
        /// only after the last AddFldInfo.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangLog";
                gs_PBMsgInfo.strMsgName = "GangLogInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(GangLogInfo);
                // Each name string matches the property of the same name below, and the registered
                // type (ushort, uint or string) matches that property's type.
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(1, "log_desc_type", false, false, null, typeof(ushort), 15, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(2, "op_time", false, false, null, typeof(uint), 16, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(3, "gang_title", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(4, "op_nick", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(5, "value1", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(6, "value2", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(7, "value3", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// The nullable backing field tells apart "never set" from zero. Reading log_desc_type
        /// before assigning it calls Value on an empty nullable and throws
        /// InvalidOperationException.
        /// </summary>
        private ushort? _log_desc_type;
        public ushort log_desc_type
        {
            get => _log_desc_type.Value;
            set => _log_desc_type = value;
        }

        private uint? _op_time;
        public uint op_time
        {
            get => _op_time.Value;
            set => _op_time = value;
        }

        /// <summary>
        /// String fields have no such guard, so an unassigned gang_title reads as null rather than
        /// throwing.
        /// </summary>
        private string _gang_title;
        public string gang_title
        {
            get => _gang_title;
            set => _gang_title = value;
        }

        private string _op_nick;
        public string op_nick
        {
            get => _op_nick;
            set => _op_nick = value;
        }

        private string _value1;
        public string value1
        {
            get => _value1;
            set => _value1 = value;
        }

        private string _value2;
        public string value2
        {
            get => _value2;
            set => _value2 = value;
        }

        private string _value3;
        public string value3
        {
            get => _value3;
            set => _value3 = value;
        }
    }

    public class C2B_GANG_LOG_GET : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Same lazy pattern as GangLogInfo, with a single field registered as number one.
        /// </summary>
        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangLog";
                gs_PBMsgInfo.strMsgName = "C2B_GANG_LOG_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_LOG_GET);
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(1, "log_type", false, false, null, typeof(ushort), 15, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private ushort? _log_type;
        /// <summary>
        /// Like log_desc_type, this throws if read before a value is assigned.
        /// </summary>
        public ushort log_type
        {
            get => _log_type.Value;
            set => _log_type = value;
        }
    }

    public class B2C_GANG_LOG_GET : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo;

        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGangLog";
                gs_PBMsgInfo.strMsgName = "B2C_GANG_LOG_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_LOG_GET);
                // Passing GangLogInfo.GetPBMsgInfo() here means the element descriptor is built
                // and cached before this outer one finishes. The registered type List<GangLogInfo>
                // matches the gang_log property.
                gs_PBMsgInfo.AddFldInfo(new global::PBBase.CPBFieldInfo(1, "gang_log", true, true, GangLogInfo.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<GangLogInfo>), 21, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Nothing in this class creates the list, so gang_log is null until a caller or the
        /// message layer assigns one.
        /// </summary>
        private global::System.Collections.Generic.List<GangLogInfo> _gang_log;
        public global::System.Collections.Generic.List<GangLogInfo> gang_log
        {
            get => _gang_log;
            set => _gang_log = value;
        }
    }

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
