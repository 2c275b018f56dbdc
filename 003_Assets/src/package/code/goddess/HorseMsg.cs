/*
 * Defines the protobuf message classes for goddess mounts. ChGoddessHorse is one record holding an
 * id, a goddess_id and a horse_lv. The other four classes are a request and reply for fetching all
 * records, and a request and reply for a level-up. Each class builds one static CPBMessageInfo on
 * demand, holding its package name, concrete type, message name and field list. The two reply
 * descriptors embed ChGoddessHorse's descriptor, so asking for either one also builds the record's
 * descriptor. Scalar fields are stored as Nullable<int>, so a field that was never set can be told
 * apart from a zero.
 */
using System;
using System.Collections.Generic;
using PBBase;

//协议名: PackGoddessHorse
//描    述: 女神坐骑

namespace PackGoddessHorse
{
	//女神坐骑
	public class ChGoddessHorse:IPBData
	{
		//获取这一个协议的信息
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// Builds the descriptor on the first call and caches it in gs_PBMsgInfo, so every later
		/// call returns the same instance. AddFldInfoFinished is called only after all fields have
		/// been added.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGoddessHorse";
				gs_PBMsgInfo.tpCreateMsg = typeof(ChGoddessHorse);
				gs_PBMsgInfo.strMsgName = "ChGoddessHorse";
				// Each field entry pairs a field number with its name, the int type and
				// PBDT_INT32, and no nested descriptor. The numbers here run 1 to 3.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(2, "goddess_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(3, "horse_lv", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		//消息定义
		#region protobuf 成员定义
		private Nullable<int> _id;
		private Nullable<int> _goddess_id;
		private Nullable<int> _horse_lv;

		//构造
		public ChGoddessHorse(){}

		/// <summary>
		/// The getter reads Nullable.Value, so reading id on a fresh instance throws
		/// InvalidOperationException. After setting it to 0, the getter returns 0.
		/// </summary>
		public int id
		{
			get{ return _id.Value;}
			set{ _id = new Nullable<int>(value);}
		}
		public int goddess_id
		{
			get{ return _goddess_id.Value;}
			set{ _goddess_id = new Nullable<int>(value);}
		}
		public int horse_lv
		{
			get{ return _horse_lv.Value;}
			set{ _horse_lv = new Nullable<int>(value);}
		}
		#endregion
	}

	//请求女神坐骑信息
	public class C2M_GODDESS_GET_HORSE_INFO:IPBData
	{
		//获取这一个协议的信息
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// This request carries no fields: the descriptor has only the package, type and name
		/// before it is finished.
		/// </summary>
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGoddessHorse";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_GET_HORSE_INFO);
				gs_PBMsgInfo.strMsgName = "C2M_GODDESS_GET_HORSE_INFO";
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		//消息定义
		#region protobuf 成员定义
		//构造
		public C2M_GODDESS_GET_HORSE_INFO(){}
		#endregion
	}

	//推送女神坐骑信息
	public class M2C_GODDESS_GET_HORSE_INFO:IPBData
	{
		//获取这一个协议的信息
		private static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGoddessHorse";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_GET_HORSE_INFO);
				gs_PBMsgInfo.strMsgName = "M2C_GODDESS_GET_HORSE_INFO";
				// The list field passes ChGoddessHorse.GetPBMsgInfo() as its nested descriptor, so
				// the record's descriptor is built, or reused, before this one is finished.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "goddesses", true, true, ChGoddessHorse.GetPBMsgInfo(), typeof(List<ChGoddessHorse>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		//消息定义
		#region protobuf 成员定义
		private List<ChGoddessHorse> _goddesses;

		//构造
		public M2C_GODDESS_GET_HORSE_INFO(){}

		/// <summary>
		/// A plain reference with no Nullable wrapper, so it stays null until a list is assigned.
		/// </summary>
		public List<ChGoddessHorse> goddesses
		{
			get{ return _goddesses;}
			set{ _goddesses = value;}
		}
		#endregion
	}

	//请求女神坐骑升级
	public class C2M_GODDESS_GET_HORSE_LVUP:IPBData
	{
		//获取这一个协议的信息
		private static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGoddessHorse";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_GET_HORSE_LVUP);
				gs_PBMsgInfo.strMsgName = "C2M_GODDESS_GET_HORSE_LVUP";
				// The level-up request identifies its target with a single int32 field number 1,
				// named id.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		//消息定义
		#region protobuf 成员定义
		private Nullable<int> _id;

		//构造
		public C2M_GODDESS_GET_HORSE_LVUP(){}

		/// <summary>
		/// As in ChGoddessHorse, reading id before it has been set throws
		/// InvalidOperationException.
		/// </summary>
		public int id
		{
			get{ return _id.Value;}
			set{ _id = new Nullable<int>(value);}
		}
		#endregion
	}

	//推送升级结果
	public class M2C_GODDESS_GET_HORSE_LVUP:IPBData
	{
		//获取这一个协议的信息
		private static CPBMessageInfo gs_PBMsgInfo;
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (null == gs_PBMsgInfo)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGoddessHorse";
				gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_GET_HORSE_LVUP);
				gs_PBMsgInfo.strMsgName = "M2C_GODDESS_GET_HORSE_LVUP";
				// Unlike the list in the info reply, this field holds a single ChGoddessHorse
				// typed as PBDT_MESSAGE under the name goddesse.
				gs_PBMsgInfo.AddFldInfo(new CPBFieldInfo(1, "goddesse", false, false, ChGoddessHorse.GetPBMsgInfo(), typeof(ChGoddessHorse), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}

		//消息定义
		#region protobuf 成员定义
		private ChGoddessHorse _goddesse;

		//构造
		public M2C_GODDESS_GET_HORSE_LVUP(){}

		/// <summary>
		/// Returns null until a record is assigned; callers must check for null before reading its
		/// fields.
		/// </summary>
		public ChGoddessHorse goddesse
		{
			get{ return _goddesse;}
			set{ _goddesse = value;}
		}
		#endregion
	}
}
