/*
 * Declares two message classes for package PackBestTeam: a request that carries one integer,
 * level_key, and schedule, which carries top_n and two timestamp integers. Each class builds one
 * static descriptor lazily in GetPBMsgInfo. It adds one field entry per property in field-number
 * order, then calls AddFldInfoFinished and records its own type as the one to create. Every
 * property stores into a nullable backing field, so a new instance starts with all values unset.
 */
using PBBase;
using UnityEngine;

namespace PackBestTeam
{
    public class C2PKB_BEST_TEAM_GET_SCHEDULE : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;        
        /// <summary>
        /// Stays null until level_key is assigned. The getter reads .Value, so reading before any
        /// set throws InvalidOperationException.
        /// </summary>
        private int? _level_key;
        
        //构造函数
        public C2PKB_BEST_TEAM_GET_SCHEDULE()
        {
            
        }
        
        //获得消息结构体信息
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call, and every later caller and every
            // instance share it.
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_GET_SCHEDULE";
                PBBase.CPBFieldInfo stPBFieldInfo = null;
                // Field number 1 and the name string match the level_key property below. The other
                // arguments are the same ones used for each schedule field.
                stPBFieldInfo = new PBBase.CPBFieldInfo(1,"level_key",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_GET_SCHEDULE);
            }
            
            return gs_PBMsgInfo;
        }
        
        
        public int level_key
        {
            
            get {
			    return _level_key.Value;
		    }
            set {
                _level_key = value;
            }
            
        }
            
        
    }
    public class schedule : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;        
        /// <summary>
        /// These three fields start unset on each new schedule, and each getter throws until its
        /// field is assigned.
        /// </summary>
        private int? _top_n;
        private int? _start_time_timestamp;
        private int? _end_time_timestamp;
        
        //构造函数
        public schedule()
        {
            
        }
        
        //获得消息结构体信息
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "schedule";
                PBBase.CPBFieldInfo stPBFieldInfo = null;
                // Fields 1 to 3 are added in order, and each uses the same arguments apart from
                // its number and name.
                stPBFieldInfo = new PBBase.CPBFieldInfo(1,"top_n",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(2,"start_time_timestamp",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(3,"end_time_timestamp",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(schedule);
            }
            
            return gs_PBMsgInfo;
        }
        
        
        public int top_n
        {
            
            get {
			    // This getter throws InvalidOperationException when top_n was never set, as does
			    // every other getter in this file.
			    return _top_n.Value;
		    }
            set {
                _top_n = value;
            }
            
        }
            
        
        public int start_time_timestamp
        {
            
            get {
			    return _start_time_timestamp.Value;
		    }
            set {
                _start_time_timestamp = value;
            }
            
        }
            
        
        public int end_time_timestamp
        {
            
            get {
			    return _end_time_timestamp.Value;
		    }
            set {
                _end_time_timestamp = value;
            }
            
        }
            
        
    }
}
