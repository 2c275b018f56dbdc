/*
 * Describes a character's appearance with six fields: nick, prof, gender, vip, level and head_id.
 * GetPBMsgInfo registers them once in a cached descriptor, in that order, under field numbers 2
 * and 4 to 8. Each value sits in a nullable backing field. prof, gender and level are exposed as
 * plain int by reading .Value, while vip and head_id are exposed as int? and can report that no
 * value is present. help embeds this type as ch_detail.
 */
using PBBase;

namespace PackMineralWar
{
    public class appear : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        private string _nick;
        /// <summary>
        /// This stays null until the prof setter runs.
        /// </summary>
        private int? _prof;
        private int? _gender;
        private int? _vip;
        private int? _level;
        private int? _head_id;
        public appear()
        {
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackMineralWar";
                gs_PBMsgInfo.strMsgName = "appear";
                gs_PBMsgInfo.tpCreateMsg = typeof(appear);
                CPBFieldInfo lvFieldInfo;
                lvFieldInfo = new CPBFieldInfo(2, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                lvFieldInfo = new CPBFieldInfo(4, "prof", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                lvFieldInfo = new CPBFieldInfo(5, "gender", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                // vip and head_id pass true as the fourth argument, and they are the only two
                // fields here whose properties return int?. The int fields prof, gender and level
                // pass false.
                lvFieldInfo = new CPBFieldInfo(6, "vip", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                lvFieldInfo = new CPBFieldInfo(7, "level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                lvFieldInfo = new CPBFieldInfo(8, "head_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(lvFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
#region Get/Set 方法列表
        public string nick
        {
            get
            {
                return _nick;
            }
            set
            {
                _nick = value;
            }
        }
        public int prof
        {
            get
            {
                // Reading .Value throws InvalidOperationException if prof was never assigned, for
                // example on a freshly constructed appear. gender and level behave the same way.
                return _prof.Value;
            }
            set
            {
                _prof = value;
            }
        }
        public int gender
        {
            get
            {
                return _gender.Value;
            }
            set
            {
                _gender = value;
            }
        }
        public int? vip
        {
            get
            {
                // This returns null when no vip value was set, so callers must check it before
                // use.
                return _vip;
            }
            set
            {
                _vip = value;
            }
        }
        public int level
        {
            get
            {
                return _level.Value;
            }
            set
            {
                _level = value;
            }
        }
        public int? head_id
        {
            get
            {
                // Like vip, this returns null rather than throwing when no value was set.
                return _head_id;
            }
            set
            {
                _head_id = value;
            }
        }
#endregion
   }
}
