/*
 * Defines message classes that each implement PBBase.IPBData and pair their public properties with
 * a static PBBase.CPBMessageInfo descriptor. The descriptor lists the package name, the message
 * name, and each field's number, name, CLR type and wire data type. GetPBMsgInfo builds the
 * descriptor on its first call and returns the cached one on every later call. Scalar fields are
 * kept in nullables, so a field that was never assigned stays distinct from zero.
 * PKB2C_ACTIVE_GET_INFO nests active_info by requesting that descriptor while building its own,
 * and three of the six messages declare no fields.
 */
namespace PackActive
{

//-------C_Message:active_info
    public class active_info :PBBase.IPBData
    {
		/// <summary>
		/// Shared by all instances; it stays null until GetPBMsgInfo first runs, then holds the
		/// single descriptor returned on every later call.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Each backing field starts null; the matching getter reads .Value, so reading a property
		/// before it was assigned throws InvalidOperationException instead of returning 0.
		/// </summary>
		private System.Nullable<uint> _game_type;
		private System.Nullable<uint> _prepare_time;
		private System.Nullable<uint> _start_time;
		private System.Nullable<uint> _end_time;


	    public  active_info()
	    {
	    }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {

	        // This null check makes the descriptor get built only once; later calls go straight to
	        // the return.
	        if(null == gs_PBMsgInfo)
	        {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
		        // Records this class as the type the descriptor describes.
		        gs_PBMsgInfo.tpCreateMsg = typeof(active_info);
		        PBBase.CPBFieldInfo pbFldInfo = null;


		        gs_PBMsgInfo.strPkgName = "PackActive";
		        gs_PBMsgInfo.strMsgName = "active_info";

			// Field 1, named like the game_type property, with both flags false for a single
			// value, no nested descriptor, and uint carried as PBDT_UINT32.
			pbFldInfo = new PBBase.CPBFieldInfo(
				1, "game_type", 
				false, false, null,
				typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
			pbFldInfo = new PBBase.CPBFieldInfo(
				2, "prepare_time", 
				false, false, null,
				typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
			pbFldInfo = new PBBase.CPBFieldInfo(
				3, "start_time", 
				false, false, null,
				typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
			pbFldInfo = new PBBase.CPBFieldInfo(
				4, "end_time", 
				false, false, null,
				typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
		        
		        // Called after the last AddFldInfo; every GetPBMsgInfo here ends its build this
		        // way, even when no fields were added.
		        gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;

        }


	    public uint game_type
	    {
		    get
		    {
			    // .Value on an unset nullable throws rather than yielding a default.
			    return _game_type.Value;
		    }
		    set
		    {
			    // Assigning wraps the uint in the nullable, which marks the field as set.
			    _game_type = value;
		    }
	    }

	    public uint prepare_time
	    {
		    get
		    {
			    return _prepare_time.Value;
		    }
		    set
		    {
			    _prepare_time = value;
		    }
	    }

	    public uint start_time
	    {
		    get
		    {
			    return _start_time.Value;
		    }
		    set
		    {
			    _start_time = value;
		    }
	    }

	    public uint end_time
	    {
		    get
		    {
			    return _end_time.Value;
		    }
		    set
		    {
			    _end_time = value;
		    }
	    }

	    
    }
//-------S_Message:active_info
//-------C_Message:C2PKB_ACTIVE_GET_INFO
    public class C2PKB_ACTIVE_GET_INFO :PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;


	    public  C2PKB_ACTIVE_GET_INFO()
	    {
	    }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {

	        if(null == gs_PBMsgInfo)
	        {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
		        gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_ACTIVE_GET_INFO);
		        PBBase.CPBFieldInfo pbFldInfo = null;


		        gs_PBMsgInfo.strPkgName = "PackActive";
		        gs_PBMsgInfo.strMsgName = "C2PKB_ACTIVE_GET_INFO";

		        
		        // No fields are registered, so the descriptor holds only the package and message
		        // names.
		        gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;

        }


	    
    }
//-------S_Message:C2PKB_ACTIVE_GET_INFO
//-------C_Message:PKB2C_ACTIVE_GET_INFO
    public class PKB2C_ACTIVE_GET_INFO :PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Both lists start null and nothing in this class allocates them, so a caller must assign
		/// a list before adding items through the property.
		/// </summary>
		private System.Collections.Generic.List<active_info> _infos;
		private System.Collections.Generic.List<uint> _finished_list;


	    public  PKB2C_ACTIVE_GET_INFO()
	    {
	    }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {

	        if(null == gs_PBMsgInfo)
	        {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
		        gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_ACTIVE_GET_INFO);
		        PBBase.CPBFieldInfo pbFldInfo = null;


		        gs_PBMsgInfo.strPkgName = "PackActive";
		        gs_PBMsgInfo.strMsgName = "PKB2C_ACTIVE_GET_INFO";

			// Field 1 holds active_info messages. The two true flags appear only with the List
			// types. active_info.GetPBMsgInfo() is passed as the nested descriptor, which builds
			// that descriptor first if it does not exist yet.
			pbFldInfo = new PBBase.CPBFieldInfo(
				1, "infos", 
				true, true, active_info.GetPBMsgInfo(),
				typeof(System.Collections.Generic.List<active_info>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
			// Repeated uint values have no nested message, so null is passed here together with
			// PBDT_UINT32.
			pbFldInfo = new PBBase.CPBFieldInfo(
				2, "finished_list", 
				true, true, null,
				typeof(System.Collections.Generic.List<uint>), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
		        
		        gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;

        }


	    public System.Collections.Generic.List<active_info> infos
	    {
		    get
		    {
			    // Returns the stored list reference itself, or null if none was assigned.
			    return _infos;
		    }
		    set
		    {
			    _infos = value;
		    }
	    }

	    public System.Collections.Generic.List<uint> finished_list
	    {
		    get
		    {
			    return _finished_list;
		    }
		    set
		    {
			    _finished_list = value;
		    }
	    }

	    
    }
//-------S_Message:PKB2C_ACTIVE_GET_INFO
//-------C_Message:C2PKB_GET_PK_WANFA_CAN_JOIN_INFO
    public class C2PKB_GET_PK_WANFA_CAN_JOIN_INFO :PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;


	    public  C2PKB_GET_PK_WANFA_CAN_JOIN_INFO()
	    {
	    }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {

	        if(null == gs_PBMsgInfo)
	        {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
		        gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_GET_PK_WANFA_CAN_JOIN_INFO);
		        PBBase.CPBFieldInfo pbFldInfo = null;


		        gs_PBMsgInfo.strPkgName = "PackActive";
		        gs_PBMsgInfo.strMsgName = "C2PKB_GET_PK_WANFA_CAN_JOIN_INFO";

		        
		        // An empty message: only the names are recorded before finishing.
		        gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;

        }


	    
    }
//-------S_Message:C2PKB_GET_PK_WANFA_CAN_JOIN_INFO
//-------C_Message:PKB2C_GET_PK_WANFA_CAN_JOIN_INFO
    public class PKB2C_GET_PK_WANFA_CAN_JOIN_INFO :PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Signed int and bool fields follow the same nullable pattern as active_info.
		/// </summary>
		private System.Nullable<int> _global_arena_rank;
		private System.Nullable<int> _global_heroway_rank;
		private System.Nullable<bool> _global_heroway_is_last;


	    public  PKB2C_GET_PK_WANFA_CAN_JOIN_INFO()
	    {
	    }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {

	        if(null == gs_PBMsgInfo)
	        {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
		        gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GET_PK_WANFA_CAN_JOIN_INFO);
		        PBBase.CPBFieldInfo pbFldInfo = null;


		        gs_PBMsgInfo.strPkgName = "PackActive";
		        gs_PBMsgInfo.strMsgName = "PKB2C_GET_PK_WANFA_CAN_JOIN_INFO";

			pbFldInfo = new PBBase.CPBFieldInfo(
				1, "global_arena_rank", 
				false, false, null,
				typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
			pbFldInfo = new PBBase.CPBFieldInfo(
				2, "global_heroway_rank", 
				false, false, null,
				typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
			// bool maps to PBDT_BOOL; an unset flag still throws on read rather than reading as
			// false.
			pbFldInfo = new PBBase.CPBFieldInfo(
				3, "global_heroway_is_last", 
				false, false, null,
				typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
		        
		        gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;

        }


	    public int global_arena_rank
	    {
		    get
		    {
			    // Throws if global_arena_rank was never assigned.
			    return _global_arena_rank.Value;
		    }
		    set
		    {
			    _global_arena_rank = value;
		    }
	    }

	    public int global_heroway_rank
	    {
		    get
		    {
			    return _global_heroway_rank.Value;
		    }
		    set
		    {
			    _global_heroway_rank = value;
		    }
	    }

	    public bool global_heroway_is_last
	    {
		    get
		    {
			    return _global_heroway_is_last.Value;
		    }
		    set
		    {
			    _global_heroway_is_last = value;
		    }
	    }

	    
    }
//-------S_Message:PKB2C_GET_PK_WANFA_CAN_JOIN_INFO
//-------C_Message:C2M_GET_ACTIVE_ZHAOHUI
    public class C2M_GET_ACTIVE_ZHAOHUI :PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;


	    public  C2M_GET_ACTIVE_ZHAOHUI()
	    {
	    }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {

	        if(null == gs_PBMsgInfo)
	        {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
		        gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GET_ACTIVE_ZHAOHUI);
		        PBBase.CPBFieldInfo pbFldInfo = null;


		        gs_PBMsgInfo.strPkgName = "PackActive";
		        gs_PBMsgInfo.strMsgName = "C2M_GET_ACTIVE_ZHAOHUI";

		        
		        // No fields, so the build only records the package and message names.
		        gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;

        }


	    
    }
//-------S_Message:C2M_GET_ACTIVE_ZHAOHUI
//-------C_Message:equip_info
    public class equip_info :PBBase.IPBData
    {
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;

		/// <summary>
		/// Both are signed and are registered below as PBDT_INT32 fields 1 and 2.
		/// </summary>
		private System.Nullable<int> _equip_id;
		private System.Nullable<int> _equip_num;


	    public  equip_info()
	    {
	    }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {

	        if(null == gs_PBMsgInfo)
	        {
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
		        gs_PBMsgInfo.tpCreateMsg = typeof(equip_info);
		        PBBase.CPBFieldInfo pbFldInfo = null;


		        gs_PBMsgInfo.strPkgName = "PackActive";
		        gs_PBMsgInfo.strMsgName = "equip_info";

			pbFldInfo = new PBBase.CPBFieldInfo(
				1, "equip_id", 
				false, false, null,
				typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
			pbFldInfo = new PBBase.CPBFieldInfo(
				2, "equip_num", 
				false, false, null,
				typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo(pbFldInfo);
		        
		        
		        gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;

        }


	    public int equip_id
	    {
		    get
		    {
			    // Throws if equip_id was never assigned, the same as every scalar getter in these
			    // classes.
			    return _equip_id.Value;
		    }
		    set
		    {
			    _equip_id = value;
		    }
	    }

	    public int equip_num
	    {
		    get
		    {
			    return _equip_num.Value;
		    }
		    set
		    {
			    _equip_num = value;
		    }
	    }

	    
    }
//-------S_Message:equip_info
}
