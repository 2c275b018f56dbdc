/*
 * Describes three toplist messages to the PBBase message layer. Each class keeps its data in
 * private fields behind public properties. Each also has a static GetPBMsgInfo that, on its first
 * call, builds a CPBMessageInfo. That descriptor names the package, the message and the type to
 * create, registers one CPBFieldInfo per field by number, and is closed with AddFldInfoFinished.
 * The descriptor is kept in a static field, so every later call returns the same object.
 */
using PBBase;

namespace PackToplist
{
	/// <summary>
	/// Carries a list of Top1Entity messages as field 1; the list stays null until something
	/// assigns it.
	/// </summary>
	public class B2C_TOPLIST_GET_ALL_TOP1:IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private System.Collections.Generic.List<Top1Entity> _arr_top1;

		public System.Collections.Generic.List<Top1Entity> arr_top1
		{ get{ return _arr_top1; } set{ _arr_top1 = value; } }

		public static CPBMessageInfo GetPBMsgInfo()
		{
 			if( gs_PBMsgInfo == null )
 			{
 				// The descriptor is stored before its fields are added, so the null check stays
 				// false from here on and the build runs once per type.
 				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackToplist";
				gs_PBMsgInfo.strMsgName = "B2C_TOPLIST_GET_ALL_TOP1";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOPLIST_GET_ALL_TOP1);

			 			{ //for field
				// Calling Top1Entity.GetPBMsgInfo() here builds or fetches the element's
				// descriptor before this one is finished, so the list field points at how each
				// element is described.
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					1, 
					"arr_top1", 
					true, 
					true, 
					Top1Entity.GetPBMsgInfo(), 
					typeof(System.Collections.Generic.List<Top1Entity>), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	
 
				// Closes the field set; it comes after every AddFldInfo call, inside the one-time
				// block.
				gs_PBMsgInfo.AddFldInfoFinished();
 			}

 			return gs_PBMsgInfo;
		}
	}
}

namespace PackToplist
{
	/// <summary>
	/// Request with two fields: sort_id as field 1 (int32) and gcid as field 2 (int64).
	/// </summary>
	public class C2B_TOPLIST_GET_RANK:IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		/// <summary>
		/// The Nullable backing fields record whether a value was ever set. The int and long
		/// properties read .Value, so reading sort_id or gcid before assigning it throws
		/// InvalidOperationException.
		/// </summary>
		private System.Nullable<int> _sort_id;
		private System.Nullable<long> _gcid;

		public int sort_id
		{ get{ return _sort_id.Value; } set{ _sort_id = value; } }

		public long gcid
		{ get{ return _gcid.Value; } set{ _gcid = value; } }

		public static CPBMessageInfo GetPBMsgInfo()
		{
 			if( gs_PBMsgInfo == null )
 			{
 				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackToplist";
				gs_PBMsgInfo.strMsgName = "C2B_TOPLIST_GET_RANK";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_TOPLIST_GET_RANK);

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					1, 
					"sort_id", 
					false, 
					false, 
					null, 
					typeof(int), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					2, 
					"gcid", 
					false, 
					false, 
					null, 
					typeof(long), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT64, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	
 
				gs_PBMsgInfo.AddFldInfoFinished();
 			}

 			return gs_PBMsgInfo;
		}
	}
}

namespace PackToplist
{
	/// <summary>
	/// Same fields as the request under the same numbers, plus rank as field 3.
	/// </summary>
	public class B2C_TOPLIST_GET_RANK:IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;
		private System.Nullable<int> _sort_id;
		private System.Nullable<long> _gcid;
		private System.Nullable<int> _rank;

		public int sort_id
		{ get{ return _sort_id.Value; } set{ _sort_id = value; } }

		public long gcid
		{ get{ return _gcid.Value; } set{ _gcid = value; } }

		/// <summary>
		/// Like sort_id and gcid, rank throws InvalidOperationException if it is read before it is
		/// set.
		/// </summary>
		public int rank
		{ get{ return _rank.Value; } set{ _rank = value; } }

		public static CPBMessageInfo GetPBMsgInfo()
		{
 			if( gs_PBMsgInfo == null )
 			{
 				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackToplist";
				gs_PBMsgInfo.strMsgName = "B2C_TOPLIST_GET_RANK";
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_TOPLIST_GET_RANK);

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					1, 
					"sort_id", 
					false, 
					false, 
					null, 
					typeof(int), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					2, 
					"gcid", 
					false, 
					false, 
					null, 
					typeof(long), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT64, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	

			 			{ //for field
				CPBFieldInfo pbInfo = new CPBFieldInfo(
					3, 
					"rank", 
					false, 
					false, 
					null, 
					typeof(int), 
					(int)PBBase.PBMSG_DATATYPE.PBDT_INT32, 
					false,
					false);
				gs_PBMsgInfo.AddFldInfo(pbInfo);
			}	
 
				gs_PBMsgInfo.AddFldInfoFinished();
 			}

 			return gs_PBMsgInfo;
		}
	}
}
