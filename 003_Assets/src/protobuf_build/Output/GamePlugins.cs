/*
 * Declares message classes for the PackOpeActivity package, each implementing PBBase.IPBData with
 * public properties and a static descriptor. Each GetPBMsgInfo builds its CPBMessageInfo once,
 * sets the package name, message name and concrete type, adds one CPBFieldInfo per property in
 * field-number order, calls AddFldInfoFinished and caches the result. Scalar properties sit on
 * nullable backing fields, so an unset value stays distinct from zero. The two EXPIRE_REWARD_FETCH
 * classes carry the same two fields with the same descriptors.
 */
using System.Collections.Generic;
using PBBase;

namespace PackOpeActivity
{
	//B2C_OPE_ACTIVITY_EXPIRE_REWARDS
	public class B2C_OPE_ACTIVITY_EXPIRE_REWARDS : PBBase.IPBData
	{
		/// <summary>
		/// Auto-property with no initializer, so it is null until assigned; nothing here creates an
		/// empty list.
		/// </summary>
		public System.Collections.Generic.List<ChReachOpeActItem> reached_act_items { get; set; } //field number 1
		public int last_uptime 
		{
			// Reading before any assignment throws InvalidOperationException, because the nullable
			// field has no value. This applies to every scalar property in this namespace.
			get{ return _last_uptime.Value;  }
			set{_last_uptime = value;}
		}
		/// <summary>
		/// Null means the field was never set, which a plain int could not express.
		/// </summary>
		private int? _last_uptime;
		/// <summary>
		/// Cached descriptor shared by all instances; stays null until the first GetPBMsgInfo call.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public B2C_OPE_ACTIVITY_EXPIRE_REWARDS ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			// Later calls return the cached object, so the descriptor is built once per class.
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;
			gs_PBMsgInfo = new PBBase.CPBMessageInfo ();
			gs_PBMsgInfo.strPkgName = "PackOpeActivity";
			gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_EXPIRE_REWARDS";
			// Stores the Type, not an instance, alongside the names that identify the message.
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_EXPIRE_REWARDS);
			PBBase.CPBFieldInfo fld;
			// The nested ChReachOpeActItem descriptor is passed in, so building this one also
			// builds that one the first time. This list field passes true for the third and fourth
			// arguments, where the scalar fields pass false.
			fld = new PBBase.CPBFieldInfo (1, "reached_act_items", true, true, ChReachOpeActItem.GetPBMsgInfo (), typeof(System.Collections.Generic.List<ChReachOpeActItem>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			fld = new PBBase.CPBFieldInfo (2, "last_uptime", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			
			// Runs after every AddFldInfo call and before the descriptor is returned; each class
			// keeps that order.
			gs_PBMsgInfo.AddFldInfoFinished ();
			return gs_PBMsgInfo;
		}
	}
	//C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH
	public class C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH : PBBase.IPBData
	{
		/// <summary>
		/// Uses the same nullable pattern as last_uptime above.
		/// </summary>
		public int act_item_id 
		{
			get{ return _act_item_id.Value;  }
			set{_act_item_id = value;}
		}
		private int? _act_item_id;
		public int act_item_stime 
		{
			get{ return _act_item_stime.Value;  }
			set{_act_item_stime = value;}
		}
		private int? _act_item_stime;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;
			gs_PBMsgInfo = new PBBase.CPBMessageInfo ();
			gs_PBMsgInfo.strPkgName = "PackOpeActivity";
			gs_PBMsgInfo.strMsgName = "C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH);
			PBBase.CPBFieldInfo fld;
			// Field numbers 1 and 2 follow the order of the properties above.
			fld = new PBBase.CPBFieldInfo (1, "act_item_id", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			fld = new PBBase.CPBFieldInfo (2, "act_item_stime", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			
			gs_PBMsgInfo.AddFldInfoFinished ();
			return gs_PBMsgInfo;
		}
	}
	//B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH
	public class B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH : PBBase.IPBData
	{
		/// <summary>
		/// Same layout as C2B_OPE_ACTIVITY_EXPIRE_REWARD_FETCH, so the request's two ids can be
		/// copied straight across.
		/// </summary>
		public int act_item_id 
		{
			get{ return _act_item_id.Value;  }
			set{_act_item_id = value;}
		}
		private int? _act_item_id;
		public int act_item_stime 
		{
			get{ return _act_item_stime.Value;  }
			set{_act_item_stime = value;}
		}
		private int? _act_item_stime;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;
			gs_PBMsgInfo = new PBBase.CPBMessageInfo ();
			gs_PBMsgInfo.strPkgName = "PackOpeActivity";
			gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH";
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_EXPIRE_REWARD_FETCH);
			PBBase.CPBFieldInfo fld;
			fld = new PBBase.CPBFieldInfo (1, "act_item_id", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			fld = new PBBase.CPBFieldInfo (2, "act_item_stime", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			
			gs_PBMsgInfo.AddFldInfoFinished ();
			return gs_PBMsgInfo;
		}
	}
	//B2C_OPE_ACTIVITY_HAS_NEW
	public class B2C_OPE_ACTIVITY_HAS_NEW : PBBase.IPBData
	{
		/// <summary>
		/// Like reached_act_items, this list is null until assigned.
		/// </summary>
		public System.Collections.Generic.List<int> act_ids { get; set; } //field number 1
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public B2C_OPE_ACTIVITY_HAS_NEW ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;
			gs_PBMsgInfo = new PBBase.CPBMessageInfo ();
			gs_PBMsgInfo.strPkgName = "PackOpeActivity";
			gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_HAS_NEW";
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_HAS_NEW);
			PBBase.CPBFieldInfo fld;
			// A list of plain ints, so no nested descriptor is passed, unlike reached_act_items.
			fld = new PBBase.CPBFieldInfo (1, "act_ids", true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			
			gs_PBMsgInfo.AddFldInfoFinished ();
			return gs_PBMsgInfo;
		}
	}
	//C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD
	public class C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD : PBBase.IPBData
	{
		/// <summary>
		/// The message has no fields, but it still caches a descriptor.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;
			gs_PBMsgInfo = new PBBase.CPBMessageInfo ();
			gs_PBMsgInfo.strPkgName = "PackOpeActivity";
			gs_PBMsgInfo.strMsgName = "C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD);
			
			// Called even though no field was added, so a descriptor with no fields is still
			// finished.
			gs_PBMsgInfo.AddFldInfoFinished ();
			return gs_PBMsgInfo;
		}
	}
	//B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD
	public class B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD : PBBase.IPBData
	{
		public int my_total 
		{
			// Throws if read before it is set, as with the other scalar properties.
			get{ return _my_total.Value;  }
			set{_my_total = value;}
		}
		private int? _my_total;
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;
			gs_PBMsgInfo = new PBBase.CPBMessageInfo ();
			gs_PBMsgInfo.strPkgName = "PackOpeActivity";
			gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD";
			gs_PBMsgInfo.tpCreateMsg = typeof(B2C_OPE_ACTIVITY_GTOP_VOUCHER_MY_GOLD);
			PBBase.CPBFieldInfo fld;
			// Single field, number 1, with the same settings as the other int fields.
			fld = new PBBase.CPBFieldInfo (1, "my_total", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo (fld);
			
			gs_PBMsgInfo.AddFldInfoFinished ();
			return gs_PBMsgInfo;
		}
	}
	//C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE
	public class C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE : PBBase.IPBData
	{
		/// <summary>
		/// Like the other request without fields: it carries only its name and type.
		/// </summary>
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE ()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo ()
		{
			if (gs_PBMsgInfo != null)
				return gs_PBMsgInfo;
			gs_PBMsgInfo = new PBBase.CPBMessageInfo ();
			gs_PBMsgInfo.strPkgName = "PackOpeActivity";
			gs_PBMsgInfo.strMsgName = "C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_OPE_ACTIVITY_GTOP_VOUCHER_TOP_ONE);
			
			// As with the other empty request, finishing is still required before the descriptor
			// is returned.
			gs_PBMsgInfo.AddFldInfoFinished ();
			return gs_PBMsgInfo;
		}
	}
}
