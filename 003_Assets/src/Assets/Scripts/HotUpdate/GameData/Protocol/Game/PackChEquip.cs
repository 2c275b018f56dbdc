/*
 * Defines paired C2M_ and M2C_ message classes of the PackChEquip package for fetching equipment,
 * chip mixing and chaos. Each class keeps one static CPBMessageInfo that GetPBMsgInfo builds on
 * its first call and returns on every later call. The build records the class type, package name
 * and message name, then adds each field by number, wire name, CLR type and PBMSG_DATATYPE, and
 * closes with AddFldInfoFinished. Scalar fields sit in nullable backing fields, so their
 * properties throw until a value is set, while list fields are plain references that stay null
 * until assigned.
 */
namespace PackChEquip
{
	///结构定义
	///<summary>
	///消息码 [C2M_CH_EQUIP_GET=67101]
	///</summary>
	public class C2M_CH_EQUIP_GET: PBBase.IPBData
	{
        /// <summary>
        /// Shared by all instances of this class; null until the first GetPBMsgInfo call fills it,
        /// after which the same object is returned.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>装备 准备马上开始</summary>
        System.Collections.Generic.List<int> _arr_ch_equip_id;

	#region IPBData接口
		/// <summary>获取消息信息</summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The null test means the field list below is registered only once per class, however
			// often the info is requested.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				// The concrete type is stored next to two strings that equal this namespace and
				// class name.
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_EQUIP_GET);
				gs_PBMsgInfo.strPkgName	= "PackChEquip";
				gs_PBMsgInfo.strMsgName	= "C2M_CH_EQUIP_GET";

				PBBase.CPBFieldInfo fldInfo;
				
				//添加消息装备 准备马上开始 信息
				fldInfo = new PBBase.CPBFieldInfo(1, "arr_ch_equip_id", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// Field 1 is a repeated int32, with both flags true and a List<int> type, where
				// the scalar fields in later classes pass false, false and a plain int or bool.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//消息结束
				gs_PBMsgInfo.AddFldInfoFinished();
			}	//end of if(...)

			// Later calls skip the block above and return the cached object unchanged.
			return gs_PBMsgInfo;
		}
	#endregion

	#region 属性
		/// <summary>装备 准备马上开始</summary>
		public System.Collections.Generic.List<int> arr_ch_equip_id
		{
			// Returns the stored reference itself, so a list never assigned reads as null and
			// edits to the returned list change this message.
			get { return _arr_ch_equip_id; }
			set { _arr_ch_equip_id = value; }
		}
	#endregion
	};
}	//end of namespace PackChEquip

namespace PackChEquip
{
	///结构定义
	///<summary>
	///消息码 [M2C_CH_EQUIP_GET=65102]
	///</summary>
	public class M2C_CH_EQUIP_GET: PBBase.IPBData
	{
        /// <summary>
        /// A separate cache from the one in C2M_CH_EQUIP_GET; each class builds and holds its own.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>装备 目前全部装备信息</summary>
        System.Collections.Generic.List<ChEquip> _arr_ch_equip;

	#region IPBData接口
		/// <summary>获取消息信息</summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_GET);
				gs_PBMsgInfo.strPkgName	= "PackChEquip";
				gs_PBMsgInfo.strMsgName	= "M2C_CH_EQUIP_GET";

				PBBase.CPBFieldInfo fldInfo;
				
				//添加消息装备 目前全部装备信息 信息
				fldInfo = new PBBase.CPBFieldInfo(1, "arr_ch_equip", true, true, ChEquip.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ChEquip>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
				// Elements are ChEquip messages: ChEquip.GetPBMsgInfo() is passed as the element
				// description and the type is PBDT_MESSAGE, so building this info also builds
				// ChEquip's.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//消息结束
				gs_PBMsgInfo.AddFldInfoFinished();
			}	//end of if(...)

			return gs_PBMsgInfo;
		}
	#endregion

	#region 属性
		/// <summary>装备 目前全部装备信息</summary>
		public System.Collections.Generic.List<ChEquip> arr_ch_equip
		{
			// Same as the request's list: no copy is made and an unassigned list reads as null.
			get { return _arr_ch_equip; }
			set { _arr_ch_equip = value; }
		}
	#endregion
	};
}	//end of namespace PackChEquip

namespace PackChEquip
{
	///结构定义
	///<summary>
	///消息码 [C2M_CH_EQUIP_CHIP_MIXTRUE=67103]
	///</summary>
	public class C2M_CH_EQUIP_CHIP_MIXTRUE: PBBase.IPBData
	{
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>装备主体装备</summary>
        int? _equip_id;
        /// <summary>是否全部融合</summary>
        bool? _is_mixture_all;

	#region IPBData接口
		/// <summary>获取消息信息</summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Same lazy build as above, with two scalar fields instead of a list.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_EQUIP_CHIP_MIXTRUE);
				gs_PBMsgInfo.strPkgName	= "PackChEquip";
				gs_PBMsgInfo.strMsgName	= "C2M_CH_EQUIP_CHIP_MIXTRUE";

				PBBase.CPBFieldInfo fldInfo;
				
				//添加消息装备主体装备 信息
				fldInfo = new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// Field numbers restart at 1 in each message; they are scoped to this message, not
				// shared across the namespace.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息是否全部融合 信息
				fldInfo = new PBBase.CPBFieldInfo(2, "is_mixture_all", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//消息结束
				gs_PBMsgInfo.AddFldInfoFinished();
			}	//end of if(...)

			return gs_PBMsgInfo;
		}
	#endregion

	#region 属性
		/// <summary>装备主体装备</summary>
		public int equip_id
		{
			// Reading before assignment throws InvalidOperationException because the nullable
			// backing field has no value, so set equip_id before anything reads it.
			get { return _equip_id.Value; }
			set { _equip_id = value; }
		}

		/// <summary>是否全部融合</summary>
		public bool is_mixture_all
		{
			// Same rule for a bool: an unset flag throws instead of reading as false.
			get { return _is_mixture_all.Value; }
			set { _is_mixture_all = value; }
		}
	#endregion
	};
}	//end of namespace PackChEquip

namespace PackChEquip
{
	///结构定义
	///<summary>
	///消息码 [M2C_CH_EQUIP_CHIP_MIXTRUE=65103]
	///</summary>
	public class M2C_CH_EQUIP_CHIP_MIXTRUE: PBBase.IPBData
	{
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>装备主体装备</summary>
        int? _equip_id;
        /// <summary>融合装备 0表示没有融合任何装备</summary>
        int? _mixed_eid;
        /// <summary>芯片融合装备 0表示没有融合装备</summary>
        int? _chip_mix_cheid;

	#region IPBData接口
		/// <summary>获取消息信息</summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Three int32 fields, numbered 1 to 3, are registered on the first call.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_CHIP_MIXTRUE);
				gs_PBMsgInfo.strPkgName	= "PackChEquip";
				gs_PBMsgInfo.strMsgName	= "M2C_CH_EQUIP_CHIP_MIXTRUE";

				PBBase.CPBFieldInfo fldInfo;
				
				//添加消息装备主体装备 信息
				fldInfo = new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息融合装备 0表示没有融合任何装备 信息
				fldInfo = new PBBase.CPBFieldInfo(2, "mixed_eid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// Per its summary, 0 in mixed_eid means nothing was mixed; because the getter
				// throws when unset, a stored 0 and a missing value stay distinct on this object.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息芯片融合装备 0表示没有融合装备 信息
				fldInfo = new PBBase.CPBFieldInfo(3, "chip_mix_cheid", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// chip_mix_cheid follows the same convention, with 0 meaning no chip-mixed
				// equipment.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//消息结束
				gs_PBMsgInfo.AddFldInfoFinished();
			}	//end of if(...)

			return gs_PBMsgInfo;
		}
	#endregion

	#region 属性
		/// <summary>装备主体装备</summary>
		public int equip_id
		{
			get { return _equip_id.Value; }
			set { _equip_id = value; }
		}

		/// <summary>融合装备 0表示没有融合任何装备</summary>
		public int mixed_eid
		{
			// Throws until assigned; check that a value was received before reading it.
			get { return _mixed_eid.Value; }
			set { _mixed_eid = value; }
		}

		/// <summary>芯片融合装备 0表示没有融合装备</summary>
		public int chip_mix_cheid
		{
			// Same throwing getter as mixed_eid.
			get { return _chip_mix_cheid.Value; }
			set { _chip_mix_cheid = value; }
		}
	#endregion
	};
}	//end of namespace PackChEquip

namespace PackChEquip
{
	///结构定义
	///<summary>
	///消息码 [C2M_CH_EQUIP_CHAOS=67105]
	///</summary>
	public class C2M_CH_EQUIP_CHAOS: PBBase.IPBData
	{
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>主装备index</summary>
        int? _ch_equip_id;
        /// <summary>可能用来融合的 变异装备</summary>
        int? _equip_id;
        /// <summary>排序方式，默认1，按照位置排序 1tag逆序在前,2tag逆序,3阶段降序,4tag顺序</summary>
        int? _order_by;
        /// <summary>满足条件的词条被选择,-1表示全随机</summary>
        System.Collections.Generic.List<int> _arr_luck_idx;
        /// <summary>强制驱动</summary>
        bool? _is_force_chaos;

	#region IPBData接口
		/// <summary>获取消息信息</summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Five fields are registered, four scalars and one repeated int32 at number 4.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_EQUIP_CHAOS);
				gs_PBMsgInfo.strPkgName	= "PackChEquip";
				gs_PBMsgInfo.strMsgName	= "C2M_CH_EQUIP_CHAOS";

				PBBase.CPBFieldInfo fldInfo;
				
				//添加消息主装备index 信息
				fldInfo = new PBBase.CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息可能用来融合的 变异装备 信息
				fldInfo = new PBBase.CPBFieldInfo(2, "equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息排序方式，默认1，按照位置排序 1tag逆序在前,2tag逆序,3阶段降序,4tag顺序 信息
				fldInfo = new PBBase.CPBFieldInfo(3, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// Its summary gives 1 as the default order, yet nothing here sets one, so reading
				// order_by before assignment throws.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息满足条件的词条被选择,-1表示全随机 信息
				fldInfo = new PBBase.CPBFieldInfo(4, "arr_luck_idx", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// The only list among the five fields, flagged like arr_ch_equip_id; per its
				// summary an entry of -1 means a fully random choice.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息强制驱动 信息
				fldInfo = new PBBase.CPBFieldInfo(5, "is_force_chaos", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
				// Field 5 is a bool, registered with PBDT_BOOL like is_mixture_all.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//消息结束
				gs_PBMsgInfo.AddFldInfoFinished();
			}	//end of if(...)

			return gs_PBMsgInfo;
		}
	#endregion

	#region 属性
		/// <summary>主装备index</summary>
		public int ch_equip_id
		{
			// Like every scalar property in this namespace, the getter unwraps the nullable and
			// throws when unset.
			get { return _ch_equip_id.Value; }
			set { _ch_equip_id = value; }
		}

		/// <summary>可能用来融合的 变异装备</summary>
		public int equip_id
		{
			get { return _equip_id.Value; }
			set { _equip_id = value; }
		}

		/// <summary>排序方式，默认1，按照位置排序 1tag逆序在前,2tag逆序,3阶段降序,4tag顺序</summary>
		public int order_by
		{
			get { return _order_by.Value; }
			set { _order_by = value; }
		}

		/// <summary>满足条件的词条被选择,-1表示全随机</summary>
		public System.Collections.Generic.List<int> arr_luck_idx
		{
			// No copy is made; an unassigned list stays null rather than empty.
			get { return _arr_luck_idx; }
			set { _arr_luck_idx = value; }
		}

		/// <summary>强制驱动</summary>
		public bool is_force_chaos
		{
			// Unset means an exception here, not false.
			get { return _is_force_chaos.Value; }
			set { _is_force_chaos = value; }
		}
	#endregion
	};
}	//end of namespace PackChEquip

namespace PackChEquip
{
	///结构定义
	///<summary>
	///消息码 [M2C_CH_EQUIP_CHAOS=65105]
	///</summary>
	public class M2C_CH_EQUIP_CHAOS: PBBase.IPBData
	{
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>主装备index，为0客户端认为驱动失败</summary>
        int? _ch_equip_id;
        /// <summary>排序方式，具体含意查看C2M_CH_EQUIP_CHAOS 的order_by</summary>
        int? _order_by;

	#region IPBData接口
		/// <summary>获取消息信息</summary>
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// Two int32 fields are registered, echoing two of the request's fields.
			if( gs_PBMsgInfo == null )
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_EQUIP_CHAOS);
				gs_PBMsgInfo.strPkgName	= "PackChEquip";
				gs_PBMsgInfo.strMsgName	= "M2C_CH_EQUIP_CHAOS";

				PBBase.CPBFieldInfo fldInfo;
				
				//添加消息主装备index，为0客户端认为驱动失败 信息
				fldInfo = new PBBase.CPBFieldInfo(1, "ch_equip_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// Per its summary, a ch_equip_id of 0 is what the client treats as a failed chaos
				// drive.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//添加消息排序方式，具体含意查看C2M_CH_EQUIP_CHAOS 的order_by 信息
				fldInfo = new PBBase.CPBFieldInfo(2, "order_by", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
				// order_by carries the same codes as the request's order_by, 1 to 4.
				gs_PBMsgInfo.AddFldInfo( fldInfo );
				
				//消息结束
				gs_PBMsgInfo.AddFldInfoFinished();
			}	//end of if(...)

			return gs_PBMsgInfo;
		}
	#endregion

	#region 属性
		/// <summary>主装备index，为0客户端认为驱动失败</summary>
		public int ch_equip_id
		{
			// Throws if the reply never set ch_equip_id, which differs from receiving the failure
			// value 0.
			get { return _ch_equip_id.Value; }
			set { _ch_equip_id = value; }
		}

		/// <summary>排序方式，具体含意查看C2M_CH_EQUIP_CHAOS 的order_by</summary>
		public int order_by
		{
			// Unwraps the nullable like the other scalar getters and throws when unset.
			get { return _order_by.Value; }
			set { _order_by = value; }
		}
	#endregion
	};
}	//end of namespace PackChEquip
