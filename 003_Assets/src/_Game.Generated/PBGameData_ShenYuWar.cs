/*
 * Describes one ranking entry in package PackShenYuWar for the PBBase message layer. GetPBMsgInfo
 * builds a CPBMessageInfo once, listing thirteen numbered fields with their data types, and the
 * properties read and write the backing fields those entries name. Numeric values are held as
 * nullable ints, so an unset value is kept apart from zero. Strings and the nested appear_base are
 * plain references, and building this descriptor also requests the one for appear_base.
 */
using PBBase;
using PackTeam;

namespace PackShenYuWar
{
    public class ShenYuWarRoleRank : IPBData
    {
        /// <summary>
        /// Shared by all instances; it stays null until the first GetPBMsgInfo call fills it, and
        /// every later call returns that same object.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Null means not set. The int properties below unwrap these fields with .Value, so reading
        /// one before it is assigned throws InvalidOperationException rather than returning 0.
        /// </summary>
        private int? _rank;
        private string _nick;
        private string _server_name;
        private string _gangname;
        private int? _badge_id;
        private int? _viplv;
        private PackTeam.appear_base _appear;
        private int? _killcommon;
        private int? _killbazhu;
        private int? _killhuangguang;
        private int? _killfire;
        private int? _score;
        private string _unique_key;

        /// <summary>
        /// Builds the descriptor on first use: it records the message type, package and name, adds
        /// one CPBFieldInfo per field in field-number order, then closes the list with
        /// AddFldInfoFinished. Later calls skip the block.
        /// </summary>
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenYuWarRoleRank);
                gs_PBMsgInfo.strPkgName = "PackShenYuWar";
                gs_PBMsgInfo.strMsgName = "ShenYuWarRoleRank";
                CPBFieldInfo fieldInfo;
                // The arguments are, in order: field number, property name, two flags, the nested
                // message descriptor (null for scalars), the CLR type, the PBMSG_DATATYPE code and
                // two more flags. For example, field 1 maps rank to typeof(int) and PBDT_INT32.
                fieldInfo = new CPBFieldInfo(1, "rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(2, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, "server_name", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // gangname and killfire are the only entries whose fourth argument is true.
                fieldInfo = new CPBFieldInfo(4, "gangname", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(5, "badge_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(6, "viplv", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // A message-typed field carries the nested type's descriptor, so this line builds
                // appear_base's info if it is not cached yet.
                fieldInfo = new CPBFieldInfo(7, "appear", false, false, PackTeam.appear_base.GetPBMsgInfo(), typeof(PackTeam.appear_base), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(8, "killcommon", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(9, "killbazhu", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(10, "killhuangguang", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(11, "killfire", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(12, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(13, "unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int rank
        {
            // The setter makes HasValue true, and this property offers no way to reset the field
            // to null.
            get { return _rank.Value; }
            set { _rank = value; }
        }

        public string nick
        {
            get { return _nick; }
            set { _nick = value; }
        }

        public string server_name
        {
            get { return _server_name; }
            set { _server_name = value; }
        }

        public string gangname
        {
            get { return _gangname; }
            set { _gangname = value; }
        }

        public int badge_id
        {
            get { return _badge_id.Value; }
            set { _badge_id = value; }
        }

        public int viplv
        {
            get { return _viplv.Value; }
            set { _viplv = value; }
        }

        public PackTeam.appear_base appear
        {
            get { return _appear; }
            set { _appear = value; }
        }

        public int killcommon
        {
            get { return _killcommon.Value; }
            set { _killcommon = value; }
        }

        public int killbazhu
        {
            get { return _killbazhu.Value; }
            set { _killbazhu = value; }
        }

        public int killhuangguang
        {
            get { return _killhuangguang.Value; }
            set { _killhuangguang = value; }
        }

        /// <summary>
        /// Unlike the other numeric properties, this one exposes the nullable directly, so reading
        /// it never throws and null can be both read and written.
        /// </summary>
        public int? killfire
        {
            get { return _killfire; }
            set { _killfire = value; }
        }

        public int score
        {
            get { return _score.Value; }
            set { _score = value; }
        }

        public string unique_key
        {
            get { return _unique_key; }
            set { _unique_key = value; }
        }
    }
    
}
