/*
 * Describes one row of a ranking list with six numbered fields: rank, gang_title, gang_jf,
 * win_time, lose_time and gang_id. GetPBMsgInfo lazily creates the static CPBMessageInfo, adds the
 * six field descriptors in number order and finishes it, caching it for every later call. Win_time
 * and lose_time are the two fields registered with true as the fourth CPBFieldInfo argument. They
 * are also the only ones exposed as Nullable<int>, so callers can see them as unset.
 */
using System;
using PBBase;


namespace PackGangBattle
{
    public class toplist : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo ;
        private Nullable< int > _rank ;
        private string _gang_title ;
        private Nullable< int > _gang_jf ;
        private Nullable< int > _win_time ;
        private Nullable< int > _lose_time ;
        private Nullable< int > _gang_id ;
        public  toplist()
        {
            
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PackGangBattleDes.const_pkg_prefix + "toplist";
                gs_PBMsgInfo.strMsgName = "toplist";
                gs_PBMsgInfo.tpCreateMsg = typeof(toplist);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "rank", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "gang_title", false, false, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "gang_jf", false, false, null, typeof(Int32), 12, false, false));
                // Only fields 4 and 5 pass true in this position; their public properties below
                // keep them nullable instead of unwrapping with .Value.
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(4, "win_time", false, true, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(5, "lose_time", false, true, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(6, "gang_id", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int rank
        {
            get
            {
                // Throws InvalidOperationException when rank has not been set; gang_jf and gang_id
                // behave the same way.
                return _rank.Value ;
            }set
            {
                _rank = value ;
            }
        }
        public string gang_title
        {
            get
            {
                return _gang_title ;
            }set
            {
                _gang_title = value ;
            }
        }
        public int gang_jf
        {
            get
            {
                return _gang_jf.Value ;
            }set
            {
                _gang_jf = value ;
            }
        }
        public Nullable< int > win_time
        {
            get
            {
                // Returns the nullable as is, so an unset win_time yields null rather than
                // throwing; for example, HasValue is false on a new toplist.
                return _win_time ;
            }set
            {
                _win_time = value ;
            }
        }
        public Nullable< int > lose_time
        {
            get
            {
                return _lose_time ;
            }set
            {
                _lose_time = value ;
            }
        }
        public int gang_id
        {
            get
            {
                return _gang_id.Value ;
            }set
            {
                _gang_id = value ;
            }
        }
    }
}
