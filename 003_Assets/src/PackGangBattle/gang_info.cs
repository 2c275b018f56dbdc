/*
 * Carries a gang's id, gang_jf and rank as three Int32 fields stored in nullable backing fields.
 * GetPBMsgInfo fills the shared static descriptor once, with field numbers 1 to 3 matching the
 * order of the AddFldInfo calls, then seals it with AddFldInfoFinished. Later calls return the
 * same object.
 */
using System;
using PBBase;


namespace PackGangBattle
{
    public class gang_info : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo ;
        private Nullable< int > _gang_id ;
        private Nullable< int > _gang_jf ;
        private Nullable< int > _rank ;
        public  gang_info()
        {
            
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PackGangBattleDes.const_pkg_prefix + "gang_info";
                gs_PBMsgInfo.strMsgName = "gang_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(gang_info);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "gang_id", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "gang_jf", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "rank", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int gang_id
        {
            get
            {
                // Value on an unset nullable throws InvalidOperationException, so each of the
                // three getters requires its field to have been assigned first.
                return _gang_id.Value ;
            }set
            {
                _gang_id = value ;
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
        public int rank
        {
            get
            {
                return _rank.Value ;
            }set
            {
                // Assigning an int wraps it in Nullable<int>, so after this set the rank getter no
                // longer throws.
                _rank = value ;
            }
        }
    }
}
