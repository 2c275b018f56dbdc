/*
 * Holds one entry of a final ranking: a gang title string plus city and gang ids. The static
 * descriptor is created on the first GetPBMsgInfo call and reused by every later call. Fields are
 * added in number order 1 to 3, and AddFldInfoFinished is called only after the last one.
 */
using System;
using PBBase;


namespace PackGangBattle
{
    public class final_toplist : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo ;
        private string _gang_title ;
        private Nullable< int > _city_id ;
        private Nullable< int > _gang_id ;
        public  final_toplist()
        {
            
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PackGangBattleDes.const_pkg_prefix + "final_toplist";
                gs_PBMsgInfo.strMsgName = "final_toplist";
                gs_PBMsgInfo.tpCreateMsg = typeof(final_toplist);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "gang_title", false, false, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "city_id", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "gang_id", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public string gang_title
        {
            get
            {
                // Returns null when gang_title was never set, while the city_id and gang_id
                // getters throw from .Value in that case.
                return _gang_title ;
            }set
            {
                _gang_title = value ;
            }
        }
        public int city_id
        {
            get
            {
                // A freshly constructed final_toplist throws here because _city_id is still null
                // until the setter runs.
                return _city_id.Value ;
            }set
            {
                _city_id = value ;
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
