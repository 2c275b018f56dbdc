/*
 * Declares message classes for the PackMineralWar package, each with typed properties over
 * nullable backing fields and a static GetPBMsgInfo that builds a CPBMessageInfo descriptor. The
 * descriptor records the message name, the package name and the type to create, then lists each
 * field's number, name, CLR type and PBBase data type. Each class builds its descriptor on the
 * first call and caches it in its own static field. M2C_MINERAL_WAR_ATTACK_RESULT nests a mineral
 * message by asking that class for its descriptor.
 */
using PBBase;

namespace PackMineralWar
{
	//消息
	public class M2C_MINERAL_WAR_ATTACK_RESULT : IPBData { 
            /// <summary>
            /// The field stays null until the setter runs. Reading is_win before any assignment
            /// makes the (bool) cast throw InvalidOperationException rather than return false.
            /// </summary>
            private bool? _is_win = null;
            public bool is_win
                  { 
                         get { return (bool)_is_win; }
                         set { _is_win = value; }
                  }

            /// <summary>
            /// This is a reference type, so reading attack_mineral before it is set returns null
            /// instead of throwing.
            /// </summary>
            private mineral _attack_mineral = null;
            public mineral attack_mineral
                  { 
                         get { return _attack_mineral; }
                         set { _attack_mineral = value; }
                  }

            /// <summary>
            /// Same pattern as is_win: reading attack_type while it is unset throws
            /// InvalidOperationException instead of returning 0.
            /// </summary>
            private int? _attack_type = null;
            public int attack_type
                  { 
                         get { return (int)_attack_type; }
                         set { _attack_type = value; }
                  }

            /// <summary>
            /// The getter casts the nullable field, so reading is_miaosha while unset throws.
            /// </summary>
            private bool? _is_miaosha = null;
            public bool is_miaosha
                  { 
                         get { return (bool)_is_miaosha; }
                         set { _is_miaosha = value; }
                  }

            private int? _lueduo_num = null;
            /// <summary>
            /// This is the only property in the class that exposes int?, so callers see null for an
            /// unset value instead of an exception.
            /// </summary>
            public int? lueduo_num
                  { 
                         get { return _lueduo_num; }
                         set { _lueduo_num = value; }
                  }

            public M2C_MINERAL_WAR_ATTACK_RESULT()
			{
			}

            /// <summary>
            /// Holds one descriptor shared by every instance of this class; it stays null until the
            /// first GetPBMsgInfo call.
            /// </summary>
            private static CPBMessageInfo gs_PBMsgInfo = null;

            /// <summary>
            /// Returns the same descriptor object on every call after the first, so changes a
            /// caller makes to it affect all later callers.
            /// </summary>
            public static CPBMessageInfo GetPBMsgInfo()
            {
					CPBFieldInfo lds_field_info = null;
					CPBMessageInfo ret_info;
				{
					// Only the first call reaches the build branch; the static is assigned before
					// its fields are added.
					if (gs_PBMsgInfo == null)
					{
						gs_PBMsgInfo = new CPBMessageInfo();
						gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_ATTACK_RESULT";
						gs_PBMsgInfo.strPkgName = "PackMineralWar";
						gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_ATTACK_RESULT);
					
						// The arguments are the field number, the field name, two flags, a nested
						// descriptor (null for scalars), the CLR type, the PBBase data type and
						// two more flags.
						lds_field_info = new CPBFieldInfo(1, "is_win", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						// Calling mineral.GetPBMsgInfo here also builds and caches mineral's own
						// descriptor if it does not exist yet, so the nested type's field list is
						// available to this message.
						lds_field_info = new CPBFieldInfo(2, "attack_mineral", false, false, mineral.GetPBMsgInfo(), typeof(mineral), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						lds_field_info = new CPBFieldInfo(3, "attack_type", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						lds_field_info = new CPBFieldInfo(4, "is_miaosha", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						// The fourth argument is true only for this field in the file, which
						// matches lueduo_num being the one property typed int?.
						lds_field_info = new CPBFieldInfo(5, "lueduo_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						// This call comes after every AddFldInfo, closing the field list before
						// the descriptor is returned.
						gs_PBMsgInfo.AddFldInfoFinished();
					}
					
					ret_info = gs_PBMsgInfo;
				}
            
					return ret_info;
            }
        
            
        }
		
	
	/// <summary>
	/// Carries a single int cid as field 1. It uses the same cached-descriptor pattern, and reading
	/// cid before it is set throws.
	/// </summary>
	public class C2B_MINERAL_WAR_REQ_HELP : IPBData { 
            private int? _cid = null;
            public int cid
                  { 
                         get { return (int)_cid; }
                         set { _cid = value; }
                  }

            public C2B_MINERAL_WAR_REQ_HELP()
			{
			}

            private static CPBMessageInfo gs_PBMsgInfo = null;

            public static CPBMessageInfo GetPBMsgInfo()
            {
					CPBFieldInfo lds_field_info = null;
					CPBMessageInfo ret_info;
				{
					// Until this check passes, later calls skip the build and reuse the cached
					// descriptor.
					if (gs_PBMsgInfo == null)
					{
						gs_PBMsgInfo = new CPBMessageInfo();
						gs_PBMsgInfo.strMsgName = "C2B_MINERAL_WAR_REQ_HELP";
						gs_PBMsgInfo.strPkgName = "PackMineralWar";
						gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MINERAL_WAR_REQ_HELP);
					
						lds_field_info = new CPBFieldInfo(1, "cid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						gs_PBMsgInfo.AddFldInfoFinished();
					}
					
					ret_info = gs_PBMsgInfo;
				}
            
					return ret_info;
            }
        
            
        }
		
	/// <summary>
	/// Has the same single cid field as C2B_MINERAL_WAR_REQ_HELP but keeps a separate descriptor,
	/// whose strMsgName and tpCreateMsg name this class.
	/// </summary>
	public class M2C_MINERAL_WAR_REQ_HELP : IPBData { 
            private int? _cid = null;
            public int cid
                  { 
                         get { return (int)_cid; }
                         set { _cid = value; }
                  }

            public M2C_MINERAL_WAR_REQ_HELP()
			{
			}

            private static CPBMessageInfo gs_PBMsgInfo = null;

            public static CPBMessageInfo GetPBMsgInfo()
            {
					CPBFieldInfo lds_field_info = null;
					CPBMessageInfo ret_info;
				{
					if (gs_PBMsgInfo == null)
					{
						gs_PBMsgInfo = new CPBMessageInfo();
						gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_REQ_HELP";
						gs_PBMsgInfo.strPkgName = "PackMineralWar";
						gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_REQ_HELP);
					
						// The field number and data type match the C2B_MINERAL_WAR_REQ_HELP entry,
						// so both messages describe cid the same way.
						lds_field_info = new CPBFieldInfo(1, "cid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						gs_PBMsgInfo.AddFldInfoFinished();
					}
					
					ret_info = gs_PBMsgInfo;
				}
            
					return ret_info;
            }
        
            
        }
		
	/// <summary>
	/// Pairs an int mcid (field 1) with a bool is_help (field 2). Both getters cast their nullable
	/// fields, so both must be set before they are read.
	/// </summary>
	public class C2B_MINERAL_WAR_REP_HELP : IPBData { 
            private int? _mcid = null;
            public int mcid
                  { 
                         get { return (int)_mcid; }
                         set { _mcid = value; }
                  }

            private bool? _is_help = null;
            public bool is_help
                  { 
                         get { return (bool)_is_help; }
                         set { _is_help = value; }
                  }

            public C2B_MINERAL_WAR_REP_HELP()
			{
			}

            private static CPBMessageInfo gs_PBMsgInfo = null;

            public static CPBMessageInfo GetPBMsgInfo()
            {
					CPBFieldInfo lds_field_info = null;
					CPBMessageInfo ret_info;
				{
					if (gs_PBMsgInfo == null)
					{
						gs_PBMsgInfo = new CPBMessageInfo();
						gs_PBMsgInfo.strMsgName = "C2B_MINERAL_WAR_REP_HELP";
						gs_PBMsgInfo.strPkgName = "PackMineralWar";
						gs_PBMsgInfo.tpCreateMsg = typeof(C2B_MINERAL_WAR_REP_HELP);
					
						// Fields are added in ascending number order, 1 then 2, matching the order
						// the properties are declared.
						lds_field_info = new CPBFieldInfo(1, "mcid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						lds_field_info = new CPBFieldInfo(2, "is_help", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						gs_PBMsgInfo.AddFldInfoFinished();
					}
					
					ret_info = gs_PBMsgInfo;
				}
            
					return ret_info;
            }
        
            
        }
		
	/// <summary>
	/// Mirrors C2B_MINERAL_WAR_REP_HELP field for field, with its own cached descriptor naming this
	/// class.
	/// </summary>
	public class M2C_MINERAL_WAR_REP_HELP : IPBData { 
            private int? _mcid = null;
            public int mcid
                  { 
                         get { return (int)_mcid; }
                         set { _mcid = value; }
                  }

            private bool? _is_help = null;
            public bool is_help
                  { 
                         get { return (bool)_is_help; }
                         set { _is_help = value; }
                  }

            public M2C_MINERAL_WAR_REP_HELP()
			{
			}

            private static CPBMessageInfo gs_PBMsgInfo = null;

            public static CPBMessageInfo GetPBMsgInfo()
            {
					CPBFieldInfo lds_field_info = null;
					CPBMessageInfo ret_info;
				{
					if (gs_PBMsgInfo == null)
					{
						gs_PBMsgInfo = new CPBMessageInfo();
						gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_REP_HELP";
						gs_PBMsgInfo.strPkgName = "PackMineralWar";
						gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_REP_HELP);
					
						// The mcid and is_help entries here repeat the C2B_MINERAL_WAR_REP_HELP
						// numbers and types.
						lds_field_info = new CPBFieldInfo(1, "mcid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						lds_field_info = new CPBFieldInfo(2, "is_help", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						gs_PBMsgInfo.AddFldInfoFinished();
					}
					
					ret_info = gs_PBMsgInfo;
				}
            
					return ret_info;
            }
        
            
        }
		
	/// <summary>
	/// Carries dst_city_id (field 1) and distance (field 2), both int. The setters store any value
	/// with no range check, and both getters throw while unset.
	/// </summary>
	public class C2M_MINERAL_WAR_MOVE : IPBData { 
            private int? _dst_city_id = null;
            public int dst_city_id
                  { 
                         get { return (int)_dst_city_id; }
                         set { _dst_city_id = value; }
                  }

            private int? _distance = null;
            public int distance
                  { 
                         get { return (int)_distance; }
                         set { _distance = value; }
                  }

            public C2M_MINERAL_WAR_MOVE()
			{
			}

            private static CPBMessageInfo gs_PBMsgInfo = null;

            public static CPBMessageInfo GetPBMsgInfo()
            {
					CPBFieldInfo lds_field_info = null;
					CPBMessageInfo ret_info;
				{
					if (gs_PBMsgInfo == null)
					{
						gs_PBMsgInfo = new CPBMessageInfo();
						gs_PBMsgInfo.strMsgName = "C2M_MINERAL_WAR_MOVE";
						gs_PBMsgInfo.strPkgName = "PackMineralWar";
						gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_MOVE);
					
						// Each property's descriptor entry uses PBDT_INT32 with typeof(int), the
						// same as every other int field in this file.
						lds_field_info = new CPBFieldInfo(1, "dst_city_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						lds_field_info = new CPBFieldInfo(2, "distance", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
						gs_PBMsgInfo.AddFldInfo(lds_field_info);
					
						// AddFldInfoFinished runs once, on the first call, after both field
						// entries are added.
						gs_PBMsgInfo.AddFldInfoFinished();
					}
					
					ret_info = gs_PBMsgInfo;
				}
            
					return ret_info;
            }
        
            
        }
	
	}
