/*
 * Declares the reply message PKB2C_BEST_TEAM_GET_CONFIG and its element type level_zone_conf for
 * package PackBestTeam. Each class builds a static descriptor once in GetPBMsgInfo and registers
 * one field entry per property by number and name. The reply's level_zone entry embeds the
 * descriptor of level_zone_conf, so building the reply's descriptor also builds that one. Scalar
 * values sit in nullable backing fields. Most are exposed as plain int and throw when unset, while
 * dashi_start_lv and dashi_end_lv are exposed as int? and read back as null when absent.
 */
using System.Collections.Generic;
using PBBase;
using UnityEngine;

namespace PackBestTeam
{
    public class level_zone_conf : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;        
        private int? _level_key;
        private int? _start_level;
        private int? _end_level;
        /// <summary>
        /// Unlike the three fields above, these two are exposed as int? by their properties. A
        /// missing value therefore reads back as null instead of throwing.
        /// </summary>
        private int? _dashi_start_lv;
        private int? _dashi_end_lv;
        
        //构造函数
        public level_zone_conf()
        {
            
        }
        
        //获得消息结构体信息
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only on the first call, and every later call returns the
            // same cached object.
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "level_zone_conf";
                PBBase.CPBFieldInfo stPBFieldInfo = null;
                stPBFieldInfo = new PBBase.CPBFieldInfo(1,"level_key",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(2,"start_level",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(3,"end_level",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                // Fields 4 and 5 pass true as the fourth constructor argument where fields 1 to 3
                // pass false. They are also the two fields this class exposes as int?.
                stPBFieldInfo = new PBBase.CPBFieldInfo(4,"dashi_start_lv",false,true,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(5,"dashi_end_lv",false,true,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(level_zone_conf);
            }
            
            return gs_PBMsgInfo;
        }
        
        
        public int level_key
        {
            
            get {
			    // Throws InvalidOperationException if level_key was never assigned. The same holds
			    // for start_level and end_level.
			    return _level_key.Value;
		    }
            set {
                _level_key = value;
            }
            
        }
            
        
        public int start_level
        {
            
            get {
			    return _start_level.Value;
		    }
            set {
                _start_level = value;
            }
            
        }
            
        
        public int end_level
        {
            
            get {
			    return _end_level.Value;
		    }
            set {
                _end_level = value;
            }
            
        }
            
        
        public int? dashi_start_lv
        {
            
            get {
			    // Returns the nullable field directly, so null means the value was never set.
			    return _dashi_start_lv;
		    }
            set {
                _dashi_start_lv = value;
            }
            
        }
            
        
        public int? dashi_end_lv
        {
            
            get {
			    return _dashi_end_lv;
		    }
            set {
                _dashi_end_lv = value;
            }
            
        }
            
        
    }
    public class PKB2C_BEST_TEAM_GET_CONFIG : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;        
        private int? _king_fc_limit;
        private int? _top_n;
        private int? _top_max;
        /// <summary>
        /// Stays null until a list is assigned. The getter hands back this same list reference, not
        /// a copy.
        /// </summary>
        private List<level_zone_conf> _level_zone;
        private int? _series_id;
        private int? _jie;
        
        //构造函数
        public PKB2C_BEST_TEAM_GET_CONFIG()
        {
            
        }
        
        //获得消息结构体信息
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // On its first call this also calls level_zone_conf.GetPBMsgInfo while building field
            // 4, so the element descriptor exists before it is attached here. Later calls skip the
            // whole block and return the cached descriptor.
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackBestTeam";
                gs_PBMsgInfo.strMsgName = "PKB2C_BEST_TEAM_GET_CONFIG";
                PBBase.CPBFieldInfo stPBFieldInfo = null;
                stPBFieldInfo = new PBBase.CPBFieldInfo(1,"king_fc_limit",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(2,"top_n",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(3,"top_max",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                // Field 4 is the only field here that passes true for both boolean arguments, a
                // nested descriptor and a List type. The other five fields pass false, false, null
                // and int.
                stPBFieldInfo = new PBBase.CPBFieldInfo(4,"level_zone",true,true,level_zone_conf.GetPBMsgInfo(),typeof(List<level_zone_conf>),21,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(5,"series_id",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                stPBFieldInfo = new PBBase.CPBFieldInfo(6,"jie",false,false,null,typeof(int),12,false,false);
                gs_PBMsgInfo.AddFldInfo(stPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
                gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_BEST_TEAM_GET_CONFIG);
            }
            
            return gs_PBMsgInfo;
        }
        
        
        public int king_fc_limit
        {
            
            get {
			    // Each int getter in this class throws InvalidOperationException when its field
			    // was never set, so callers should read only the fields that were assigned.
			    return _king_fc_limit.Value;
		    }
            set {
                _king_fc_limit = value;
            }
            
        }
            
        
        public int top_n
        {
            
            get {
			    return _top_n.Value;
		    }
            set {
                _top_n = value;
            }
            
        }
            
        
        public int top_max
        {
            
            get {
			    return _top_max.Value;
		    }
            set {
                _top_max = value;
            }
            
        }
            
        
        /// <summary>
        /// Returns the stored list as is, which is null when no list was assigned.
        /// </summary>
        public List<level_zone_conf> level_zone
        {
            
            get {
			    return _level_zone;
		    }
            set {
                _level_zone = value;
            }
            
        }
            
        
        public int series_id
        {
            
            get {
			    return _series_id.Value;
		    }
            set {
                _series_id = value;
            }
            
        }
            
        
        public int jie
        {
            
            get {
			    return _jie.Value;
		    }
            set {
                _jie = value;
            }
            
        }
            
        
    }
}
