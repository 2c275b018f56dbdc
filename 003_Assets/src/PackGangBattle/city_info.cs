/*
 * Describes a record of two integers, city_id and city_gold, for the PackGangBattle package.
 * GetPBMsgInfo builds and caches one CPBMessageInfo per type. It registers each field by number,
 * name and Int32 type, so the message layer can create instances from tpCreateMsg and map fields
 * to properties.
 */
using System;
using PBBase;


namespace PackGangBattle
{
    public class city_info : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo ;
        private Nullable< int > _city_id ;
        private Nullable< int > _city_gold ;
        public  city_info()
        {
            
        }
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PackGangBattleDes.const_pkg_prefix + "city_info";
                gs_PBMsgInfo.strMsgName = "city_info";
                gs_PBMsgInfo.tpCreateMsg = typeof(city_info);
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "city_id", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "city_gold", false, false, null, typeof(Int32), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int city_id
        {
            get
            {
                // Value throws InvalidOperationException if city_id was never assigned, so set it
                // before reading; the setter makes it non-null.
                return _city_id.Value ;
            }set
            {
                _city_id = value ;
            }
        }
        public int city_gold
        {
            get
            {
                return _city_gold.Value ;
            }set
            {
                _city_gold = value ;
            }
        }
    }
}
